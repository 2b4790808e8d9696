using System;
using Org.BouncyCastle.Math;

/// <summary>
/// An elliptic curve y^2 + (a1)xy = x^3 + ax + b over a finite field: the field, the coefficients
/// a and b as field elements, the group order, the cofactor and the coordinate system its points
/// use. The curve files set the same five values under several names; each name below reads and
/// writes the one stored value.
/// </summary>
internal abstract class IFieldFactory
{
    private readonly ValueBase field;

    protected internal CurvePoint curveA;
    protected internal CurvePoint curveB;
    protected internal BigInteger order;
    protected internal BigInteger cofactor;
    protected internal int coordinateSystem;

    protected IFieldFactory(ValueBase field)
    {
        this.field = field;
    }

    /// <summary>
    /// The field element of this curve's field that stands for x.
    /// </summary>
    internal abstract CurvePoint FromBigInteger(BigInteger x);

    internal CurvePoint __na5ce1072bb59b885a3cb9a33(BigInteger x)
    {
        return FromBigInteger(x);
    }

    internal ValueBase GetAlgorithm()
    {
        return field;
    }

    /// <summary>
    /// Bits of a field element: the degree of a binary field, else the bit length of the prime.
    /// </summary>
    internal int GetFieldSize()
    {
        return field.GetDimension() > 1 ? field.GetDimension() : field.GetCharacteristic().BitLength;
    }

    /// <summary>
    /// Throws unless the modulus is probably prime.
    /// </summary>
    protected static void CheckPrime(BigInteger modulus)
    {
        if (!modulus.IsProbablePrime(100))
        {
            throw new ArgumentException("Fp q value not prime", nameof(modulus));
        }
    }

    protected CurvePoint CoefficientA { get => curveA; set => curveA = value; }
    protected CurvePoint CoefficientB { get => curveB; set => curveB = value; }
    protected CurvePoint coefficientA { get => curveA; set => curveA = value; }
    protected CurvePoint coefficientB { get => curveB; set => curveB = value; }
    protected CurvePoint A { get => curveA; set => curveA = value; }
    protected CurvePoint B { get => curveB; set => curveB = value; }
    protected CurvePoint rfq { get => curveA; set => curveA = value; }
    protected CurvePoint rfr { get => curveB; set => curveB = value; }
    protected BigInteger Order { get => order; set => order = value; }
    protected BigInteger rfs { get => order; set => order = value; }
    protected BigInteger CurveOrder { get => order; set => order = value; }
    protected BigInteger Cofactor { get => cofactor; set => cofactor = value; }
    protected BigInteger CurveCofactor { get => cofactor; set => cofactor = value; }
    protected BigInteger rft { get => cofactor; set => cofactor = value; }
    protected int CoordinateSystem { get => coordinateSystem; set => coordinateSystem = value; }
    protected int rfu { get => coordinateSystem; set => coordinateSystem = value; }
}
