/*
 * Holds two BigIntegers that must both be strictly positive. The constructor checks first and then
 * second, throwing ArgumentNullException for null and ArgumentException for zero or a negative
 * value. The fields are readonly and set only after those checks, so an instance always holds two
 * positive values.
 */
using System;
using Org.BouncyCastle.Math;

internal sealed class PositiveIntegerPair : AdapterBase
{
    private readonly BigInteger first;

    private readonly BigInteger second;

    public PositiveIntegerPair(BigInteger first, BigInteger second)
    {
        if (first == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071111569));
        }
        if (second == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071111564));
        }
        if (first.GetSign() <= 0)
        {
            throw new ArgumentException(StringTable.Get(2071111611), StringTable.Get(2071111589));
        }
        if (second.GetSign() <= 0)
        {
            throw new ArgumentException(StringTable.Get(2071111504), StringTable.Get(2071111530));
        }
        this.first = first;
        this.second = second;
    }
}
