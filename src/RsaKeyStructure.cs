/*
 * Holds a filter factory and two optional number wrappers. A missing first value becomes
 * NumberWrapper.Default, while a missing second value stays null. Both constructors reject a null
 * factory.
 */
using System;
using Org.BouncyCastle.Math;

internal sealed class RsaKeyStructure : AdapterBase
{
    private readonly FilterFactory factory;

    private readonly NumberWrapper firstValue;

    private readonly NumberWrapper secondValue;

    [Obsolete("Use version taking 'DerInteger' values instead")]
    public RsaKeyStructure(FilterFactory factory, BigInteger firstValue, BigInteger secondValue)
    {
        if (factory == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071158568));
        }
        this.factory = factory;
        // The BigInteger overload wraps each non-null value in a new NumberWrapper, so both
        // overloads leave the same kind of state.
        this.firstValue = (firstValue != null) ? new NumberWrapper(firstValue) : NumberWrapper.Default;
        this.secondValue = (secondValue != null) ? new NumberWrapper(secondValue) : null;
    }

    public RsaKeyStructure(FilterFactory factory, NumberWrapper firstValue, NumberWrapper secondValue)
    {
        if (factory == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071158567));
        }
        this.factory = factory;
        this.firstValue = firstValue ?? NumberWrapper.Default;
        this.secondValue = secondValue;
    }
}
