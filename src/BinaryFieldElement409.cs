using System;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;

/// <summary>
/// An element of the binary field of degree 409.
/// </summary>
internal sealed class BinaryFieldElement409 : FieldElementBase
{
    private readonly BigInteger value;

    public BinaryFieldElement409(BigInteger x)
    {
        if (x == null || x.SignValue < 0 || x.BitLength > 409)
        {
            throw new ArgumentException("value invalid for a 409-bit binary field element", nameof(x));
        }
        value = x;
    }

    public override BigInteger ToBigInteger() => value;

    protected override ECFieldElement Lift(BigInteger x) => BinaryField(409, 87, 0, 0, x);

    protected override CurvePoint Create(BigInteger x) => new BinaryFieldElement409(x);

    public override bool Equals(object obj) => EqualsElement(obj as BinaryFieldElement409);

    public override int GetHashCode() => 4090868 ^ value.GetHashCode();
}
