using Org.BouncyCastle.Math;

/// <summary>
/// A curve over the binary field GF(2^m), reduced by x^m + x^k3 + x^k2 + x^k1 + 1 (a trinomial
/// when k2 and k3 are zero).
/// </summary>
internal abstract class BinaryCurve : IFieldFactory
{
    protected readonly int m;
    protected readonly int k1;
    protected readonly int k2;
    protected readonly int k3;

    protected BinaryCurve(int m, int k1, int k2, int k3)
        : base(new ValueBase(BigInteger.Two, m))
    {
        this.m = m;
        this.k1 = k1;
        this.k2 = k2;
        this.k3 = k3;
    }
}
