/*
 * Pairs a provider with a data source, built either from raw bytes or from a given source. Both
 * constructors reject a null provider.
 */
using System;

internal sealed class EnvelopeRecipient : AdapterBase
{
    private readonly ProviderWrapper _provider;
    private readonly DataSource2 _source;

    public EnvelopeRecipient(ProviderWrapper provider, byte[] data)
    {
        _provider = provider ?? throw new ArgumentNullException(StringTable.Get(2071155153));
        _source = DefaultProvider.FromBytes(data);
    }

    public EnvelopeRecipient(ProviderWrapper provider, DataSource2 source)
    {
        // When both arguments are null, the provider check runs first, so its exception is the one
        // thrown.
        if (provider == null)
            throw new ArgumentNullException(StringTable.Get(2071155148));

        _provider = provider;

        if (source == null)
            throw new ArgumentNullException(StringTable.Get(2071155195));

        _source = source;
    }
}
