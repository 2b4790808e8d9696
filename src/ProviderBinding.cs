/*
 * Binds a required provider wrapper to a data source, which is either taken as given or built from
 * raw bytes.
 */
using System;

internal sealed class ProviderBinding : AdapterBase
{
    private readonly ProviderWrapper provider;

    private readonly DataSource2 source;

    public ProviderBinding(ProviderWrapper wrapper, byte[] data)
    {
        // The byte overload checks only the wrapper. What happens with null data is left to
        // DefaultProvider.FromBytes.
        provider = wrapper ?? throw new ArgumentNullException(StringTable.Decode(2071188268));
        source = DefaultProvider.FromBytes(data);
    }

    public ProviderBinding(ProviderWrapper wrapper, DataSource2 dataSource)
    {
        ProviderWrapper providerWrapper = wrapper ?? throw new ArgumentNullException(StringTable.Decode(2071187675));
        DataSource2 data = dataSource ?? throw new ArgumentNullException(StringTable.Decode(2071187670));
        provider = providerWrapper;
        source = data;
    }
}
