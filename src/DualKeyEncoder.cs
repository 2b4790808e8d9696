using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class DualKeyEncoder : AdapterBase
{
    private readonly ProviderWrapper provider;

    private readonly DataSource2 firstSource;

    private readonly DataSource2 secondSource;

    public DualKeyEncoder(ProviderWrapper provider, byte[] first, byte[] second)
    {
        this.provider = provider;
        firstSource = DefaultProvider.Wrap(first);
        secondSource = DefaultProvider.Wrap(second);
    }

    public sealed class ValueWrapper : AdapterBase
    {
        private readonly NumberWrapper number;

        private readonly FilterFactory factory;

        public ValueWrapper(NumberWrapper number, FilterFactory factory)
        {
            if (number == null)
            {
                throw new System.ArgumentNullException(StringTable.Get(2071174458));
            }
            this.number = number;
            // Both number and factory are required, and each is checked separately.
            if (factory == null)
            {
                throw new System.ArgumentNullException(StringTable.Get(2071174449));
            }
            this.factory = factory;
        }
    }
}
