using System;

sealed class CompositeDecorator : AdapterBase
{
    private readonly VersionInfoProvider provider;
    private readonly Options2 options;

    public CompositeDecorator(VersionInfoProvider maker, Options2 info)
    {
        // The provider is required, but options may be null.
        provider = maker ?? throw new ArgumentNullException(StringTable.vqk(2071145763));
        options = info;
    }
}
