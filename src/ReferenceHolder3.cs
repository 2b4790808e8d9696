/*
 * Holds a required KeyedSource3 and throws ArgumentNullException when it is null.
 */
using System;

internal sealed class ReferenceHolder3
{
    private readonly KeyedSource3 source;

    public ReferenceHolder3(KeyedSource3 source)
    {
        this.source = source ?? throw new ArgumentNullException(StringTable.vqk(2071055506));
    }
}
