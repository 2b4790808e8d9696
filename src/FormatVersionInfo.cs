/*
 * Holds a provider wrapper and a channel context, both required, and records the current
 * NumberWrapper version at construction. The Version property exposes that version.
 */
using System;

internal sealed class FormatVersionInfo : AdapterBase
{
    private readonly NumberWrapper version;

    private readonly ProviderWrapper provider;

    private readonly ChannelContext context;

    public FormatVersionInfo(ProviderWrapper wrapper, ChannelContext channelContext)
    {
        // The version is set before the null checks. A failed check throws and the instance is
        // never returned, so this order has no visible effect.
        version = NumberWrapper.Current;
        ProviderWrapper providerWrapper = wrapper;
        if (wrapper == null)
        {
            throw new ArgumentNullException(StringTable.Decode(2071193023));
        }

        ChannelContext contextValue = channelContext ?? throw new ArgumentNullException(StringTable.Decode(2071193002));
        provider = providerWrapper;
        context = contextValue;
    }

    public NumberWrapper Version
    {
        get
        {
            FormatVersionInfo info = this;
            NumberWrapper value = info.version;
            return value;
        }
    }
}
