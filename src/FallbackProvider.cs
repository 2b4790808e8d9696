/*
 * Pairs a required DecoratedProvider with KeyPairParameters that may be null. A null provider
 * throws ArgumentNullException.
 */
using System;

internal sealed class FallbackProvider : AdapterBase
{
    private readonly DecoratedProvider provider;
    private readonly KeyPairParameters parameters;

    public FallbackProvider(DecoratedProvider provider, KeyPairParameters parameters)
    {
        this.provider = provider ?? throw new ArgumentNullException(StringTable.vqk(2071147722));
        this.parameters = parameters;
    }
}
