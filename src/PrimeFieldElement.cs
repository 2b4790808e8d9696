using System;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;

/// <summary>
/// An element of the prime field of secp256k1, p = 2^256 - 2^32 - 977.
/// </summary>
internal sealed class PrimeFieldElement : acc
{
    public static readonly BigInteger ajap = new BigInteger(1, Org.BouncyCastle.Utilities.Encoders.Hex.Decode(
        "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFC2F"));

    private readonly BigInteger value;

    public PrimeFieldElement(BigInteger x)
    {
        if (x == null || x.SignValue < 0 || x.CompareTo(ajap) >= 0)
        {
            throw new ArgumentException("value invalid for SecP256K1FieldElement", nameof(x));
        }
        value = x;
    }

    public override BigInteger ToBigInteger() => value;

    protected override ECFieldElement Lift(BigInteger x) => PrimeField(ajap, x);

    protected override CurvePoint Create(BigInteger x) => new PrimeFieldElement(x);

    public override bool Equals(object obj) => IsEqualTo(obj as PrimeFieldElement);

    public override int GetHashCode() => ajap.GetHashCode() ^ value.GetHashCode();
}
