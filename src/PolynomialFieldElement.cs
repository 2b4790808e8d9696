using System;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;

/// <summary>
/// An element of the binary field GF(2^m) reduced by x^m + x^k3 + x^k2 + x^k1 + 1, for curves
/// whose field is given by parameters rather than fixed.
/// </summary>
internal sealed class PolynomialFieldElement : FieldElementBase
{
    private readonly int m;
    private readonly int k1;
    private readonly int k2;
    private readonly int k3;
    private readonly BigInteger value;

    internal PolynomialFieldElement(int m, int k1, int k2, int k3, BigInteger x)
    {
        if (x == null || x.SignValue < 0 || x.BitLength > m)
        {
            throw new ArgumentException("value invalid in F2m field element", nameof(x));
        }
        this.m = m;
        this.k1 = k1;
        this.k2 = k2;
        this.k3 = k3;
        value = x;
    }

    public override BigInteger ToBigInteger() => value;

    protected override ECFieldElement Lift(BigInteger x) => BinaryField(m, k1, k2, k3, x);

    protected override CurvePoint Create(BigInteger x) => new PolynomialFieldElement(m, k1, k2, k3, x);

    public override bool Equals(object obj)
    {
        return obj is PolynomialFieldElement other && other.m == m && other.k1 == k1 && other.k2 == k2
            && other.k3 == k3 && other.value.Equals(value);
    }

    public override int GetHashCode() => value.GetHashCode() ^ m ^ (k1 << 8) ^ (k2 << 16) ^ (k3 << 24);
}
