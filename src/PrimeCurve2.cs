/*
 * Describes a curve over a prime field. It stores the prime, the residue value kept in Order, and
 * a point with null coordinates, then wraps coefficients a and b as field elements and records the
 * curve order, the cofactor and coordinate system 4.
 */
using Org.BouncyCastle.Math;

internal sealed class PrimeCurve2 : PrimeCurveBase
{
    /// <summary>
    /// An element of this curve's prime field: the prime, its residue and the value.
    /// </summary>
    internal override CurvePoint FromBigInteger(BigInteger x) => new BigIntegerTriple(Prime, Order, x);

    protected readonly BigInteger Prime;
    protected readonly BigInteger Order;
    protected readonly PrimeCurvePoint Generator;

    internal PrimeCurve2(BigInteger prime, BigInteger a, BigInteger b, BigInteger order, BigInteger cofactor, bool isInternal)
        : base(prime, isInternal)
    {
        Prime = prime;
        // This constructor derives the residue from the prime, while the second constructor
        // receives it ready-made.
        Order = BigIntegerTriple.CalculateResidue(prime);
        Generator = new PrimeCurvePoint(this, null, null);
        // FromBigInteger reads Prime and Order, so both must be assigned before this call.
        CoefficientA = ((IFieldFactory)this).FromBigInteger(a);
        CoefficientB = ((IFieldFactory)this).FromBigInteger(b);
        CurveOrder = order;
        CurveCofactor = cofactor;
        CoordinateSystem = 4;
    }

    /// <summary>
    /// Takes coefficients that are already field elements and always passes true to the base.
    /// </summary>
    internal PrimeCurve2(BigInteger prime, BigInteger order, CurvePoint a, CurvePoint b, BigInteger curveOrder, BigInteger cofactor)
        : base(prime, true)
    {
        Prime = prime;
        Order = order;
        Generator = new PrimeCurvePoint(this, null, null);
        CoefficientA = a;
        CoefficientB = b;
        CurveOrder = curveOrder;
        CurveCofactor = cofactor;
        CoordinateSystem = 4;
    }
}
