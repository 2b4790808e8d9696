/*
 * Holds a channel, a status, source and target projections and an extension table; the constructor
 * only checks and stores them.
 */
using System;

internal sealed class BlendPipeline : AdapterBase
{
    private readonly cit channel;
    private readonly StatusWrapper status;
    private readonly Projection source;
    private readonly Projection target;
    private readonly ExtensionTable extensions;

    public BlendPipeline(cit channel, StatusWrapper status, Projection source, Projection target, ExtensionTable extensions)
    {
        // channel, status and source are required, and each throws ArgumentNullException when
        // null. target and extensions are stored even when null.
        this.channel = channel != null ? channel : throw new ArgumentNullException(StringTable.vqk(2071145406));
        this.status = status != null ? status : throw new ArgumentNullException(StringTable.vqk(2071145397));
        this.source = source != null ? source : throw new ArgumentNullException(StringTable.vqk(2071145376));
        this.target = target;
        this.extensions = extensions;
    }
}
