/*
 * Defines a binary-field curve. The constructor hands fixed field parameters to the base and sets
 * coefficient A to 0, B to 1, the order, a cofactor of 4 and coordinate system 6. Field values are
 * wrapped as FieldElementPoint, and a nested FieldElement holds a curve, a word table and a size.
 */
using Org.BouncyCastle.Math;

internal sealed class BinaryCurve2832 : BinaryCurve
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new FieldElementPoint(x);

    private static readonly CurvePoint[] AffineZs = new CurvePoint[] { new FieldElementPoint(BigInteger.One) };

    protected readonly InfinityPoint Infinity;

    public BinaryCurve2832() : base(283, 5, 7, 12)
    {
        // The point at infinity is built first and has no coordinates.
        Infinity = new InfinityPoint(this, null, null);
        A = ((IFieldFactory)this).FromBigInteger(BigInteger.Zero);
        B = ((IFieldFactory)this).FromBigInteger(BigInteger.One);
        Order = new BigInteger(1, ByteCodec.Decode(StringTable.GetString(2071141563)));
        Cofactor = BigInteger.Four;
        CoordinateSystem = 6;
    }

    private sealed class FieldElement : MultiplierBase
    {
        private readonly BinaryCurve2832 _curve;
        private readonly ulong[] _table;
        private readonly int _size;

        internal FieldElement(BinaryCurve2832 curve, ulong[] table, int size)
        {
            _curve = curve;
            _table = table;
            _size = size;
        }
    }
}
