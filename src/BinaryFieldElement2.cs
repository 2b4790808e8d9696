using System;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;

/// <summary>
/// An element of the binary field of degree 233.
/// </summary>
internal sealed class BinaryFieldElement2 : FieldElementBase
{
    private readonly BigInteger value;

    public BinaryFieldElement2(BigInteger x)
    {
        if (x == null || x.SignValue < 0 || x.BitLength > 233)
        {
            throw new ArgumentException("value invalid for a 233-bit binary field element", nameof(x));
        }
        value = x;
    }

    public override BigInteger ToBigInteger() => value;

    protected override ECFieldElement Lift(BigInteger x) => BinaryField(233, 74, 0, 0, x);

    protected override CurvePoint Create(BigInteger x) => new BinaryFieldElement2(x);

    public override bool Equals(object obj) => EqualsElement(obj as BinaryFieldElement2);

    public override int GetHashCode() => 2330074 ^ value.GetHashCode();
}
