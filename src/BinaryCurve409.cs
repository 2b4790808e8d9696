/*
 * Builds a second fixed binary-field curve the same way. The base constructor gets the field
 * values, and each coefficient goes through the override below so it becomes a
 * BinaryFieldElement409. B and the order are string-table entries decoded as positive big-endian
 * magnitudes, and the cofactor is two.
 */
using Org.BouncyCastle.Math;

internal sealed class BinaryCurve409 : BinaryCurve
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new BinaryFieldElement409(x);

    private static readonly CurvePoint[] Constants = new CurvePoint[] { new BinaryFieldElement409(BigInteger.One) };

    protected readonly BinaryPoint409 field;

    public BinaryCurve409() : base(409, 87, 0, 0)
    {
        field = new BinaryPoint409(this, null, null);
        // Coefficient A is the field's element one, made through the same override as B.
        CoefficientA = ((IFieldFactory)this).FromBigInteger(BigInteger.One);
        CoefficientB = ((IFieldFactory)this).FromBigInteger(new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071141247))));
        Order = new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071140558)));
        Cofactor = BigInteger.Two;
        CoordinateSystem = 6;
    }

    /// <summary>
    /// Stores the curve, a word table and its size as given; the table array is shared with the
    /// caller, not copied.
    /// </summary>
    private sealed class BinaryCurve409PointTable : MultiplierBase
    {
        private readonly BinaryCurve409 curve;
        private readonly ulong[] table;
        private readonly int size;

        internal BinaryCurve409PointTable(BinaryCurve409 curve, ulong[] table, int size)
        {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
