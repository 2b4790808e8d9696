using Org.BouncyCastle.Math;

/// <summary>
/// A finite field as the curves see it: its characteristic and its dimension over the prime
/// field. Prime fields (<see cref="IntegerValue"/>) have dimension one.
/// </summary>
internal class ValueBase
{
    private readonly BigInteger characteristic;
    private readonly int dimension;

    internal ValueBase()
        : this(null, 1)
    {
    }

    internal ValueBase(BigInteger characteristic, int dimension)
    {
        this.characteristic = characteristic;
        this.dimension = dimension;
    }

    internal BigInteger GetCharacteristic()
    {
        return characteristic;
    }

    internal int GetDimension()
    {
        return dimension;
    }
}
