/*
 * Pairs a required provider with contents, which are given either as raw bytes or as a
 * DataSource2.
 */
using System;

internal sealed class KeyedPayload
    : AdapterBase
{
    private readonly ProviderWrapper provider;
    private readonly DataSource2 contents;

    public KeyedPayload(ProviderWrapper provider, byte[] contents)
    {
        this.provider = provider ?? throw new ArgumentNullException(StringTable.vqk(2071148156));
        // Raw bytes are converted by DefaultProvider.nzj. Unlike the other constructor, contents
        // gets no null check here.
        this.contents = DefaultProvider.nzj(contents);
    }

    public KeyedPayload(ProviderWrapper provider, DataSource2 contents)
    {
        this.provider = provider != null ? provider : throw new ArgumentNullException(StringTable.vqk(2071148139));
        // Both provider and contents throw ArgumentNullException when null.
        this.contents = contents != null ? contents : throw new ArgumentNullException(StringTable.vqk(2071148134));
    }
}
