/*
 * Builds a binary elliptic curve from degree m, reduction terms k1 to k3, coefficients a and b,
 * the order and the cofactor. The three constructors do the same set-up and differ only in their
 * input: big integers that are converted to field elements, ready-made field elements, or an
 * existing TableEntry. Each one ends with a table, a point factory and coordinate system 6. Field
 * elements come from PolynomialFieldElement with this curve's m and k terms. PointTable only
 * stores a curve, a ulong table and its size.
 */
using Org.BouncyCastle.Math;

/// <summary>
/// Binary elliptic curve defined by its field layout and coefficients.
/// </summary>
internal sealed partial class BinaryCurveParameters : BinaryCurve
{
    private readonly TableEntry table;
    protected readonly CurvePointFactory pointFactory;

    public BinaryCurveParameters(int m, int k1, int k2, int k3, BigInteger a, BigInteger b, BigInteger order, BigInteger cofactor) : base(m, k1, k2, k3)
    {
        table = TableEntry.Create(m, k1, k2, k3);
        this.order = order;
        this.cofactor = cofactor;
        pointFactory = new CurvePointFactory(this, null, null);
        curveA = ((IFieldFactory)this).FromBigInteger(a);
        curveB = ((IFieldFactory)this).FromBigInteger(b);
        coordinateSystem = 6;
    }

    internal BinaryCurveParameters(int m, int k1, int k2, int k3, CurvePoint a, CurvePoint b, BigInteger order, BigInteger cofactor) : base(m, k1, k2, k3)
    {
        table = TableEntry.Create(m, k1, k2, k3);
        this.order = order;
        this.cofactor = cofactor;
        pointFactory = new CurvePointFactory(this, null, null);
        curveA = a;
        curveB = b;
        coordinateSystem = 6;
    }

    /// <summary>
    /// Reuses the given table rather than building a new one, and hands its length and terms to the
    /// base as m and k1 to k3.
    /// </summary>
    private BinaryCurveParameters(TableEntry table, CurvePoint a, CurvePoint b, BigInteger order, BigInteger cofactor) : base(table.length, table.GetK1(), table.GetK2(), table.GetK3())
    {
        this.table = table;
        this.order = order;
        this.cofactor = cofactor;
        pointFactory = new CurvePointFactory(this, null, null);
        curveA = a;
        curveB = b;
        coordinateSystem = 6;
    }

    private sealed partial class PointTable : MultiplierBase
    {
        private readonly BinaryCurveParameters curve;
        private readonly ulong[] table;
        private readonly int size;

        internal PointTable(BinaryCurveParameters curve, ulong[] table, int size)
        {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }

    internal override CurvePoint FromBigInteger(BigInteger x) => new PolynomialFieldElement(m, k1, k2, k3, x);
}
