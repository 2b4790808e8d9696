using System;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;

/// <summary>
/// An element of the binary field of degree 283.
/// </summary>
internal sealed class FieldElementPoint : FieldElementBase
{
    private readonly BigInteger value;

    public FieldElementPoint(BigInteger x)
    {
        if (x == null || x.SignValue < 0 || x.BitLength > 283)
        {
            throw new ArgumentException("value invalid for a 283-bit binary field element", nameof(x));
        }
        value = x;
    }

    public override BigInteger ToBigInteger() => value;

    protected override ECFieldElement Lift(BigInteger x) => BinaryField(283, 5, 7, 12, x);

    protected override CurvePoint Create(BigInteger x) => new FieldElementPoint(x);

    public override bool Equals(object obj) => EqualsElement(obj as FieldElementPoint);

    public override int GetHashCode() => 2831275 ^ value.GetHashCode();
}
