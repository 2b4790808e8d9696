using System;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;

/// <summary>
/// An element of the binary field of degree 193.
/// </summary>
internal sealed class Sect193FieldElement : FieldElementBase
{
    private readonly BigInteger value;

    public Sect193FieldElement(BigInteger x)
    {
        if (x == null || x.SignValue < 0 || x.BitLength > 193)
        {
            throw new ArgumentException("value invalid for a 193-bit binary field element", nameof(x));
        }
        value = x;
    }

    public override BigInteger ToBigInteger() => value;

    protected override ECFieldElement Lift(BigInteger x) => BinaryField(193, 15, 0, 0, x);

    protected override CurvePoint Create(BigInteger x) => new Sect193FieldElement(x);

    public override bool Equals(object obj) => EqualsElement(obj as Sect193FieldElement);

    public override int GetHashCode() => 1930015 ^ value.GetHashCode();
}
