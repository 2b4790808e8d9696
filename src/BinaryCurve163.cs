/*
 * Sets up one fixed curve over a binary field. The constructor passes its field values to
 * BinaryCurve, then fills in the coefficients, order, cofactor and coordinate system in that
 * order. Coefficient B and the order come from string-table entries, decoded to bytes and read as
 * positive big-endian numbers.
 */
using Org.BouncyCastle.Math;

internal sealed class BinaryCurve163 : BinaryCurve
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new BinaryFieldElement3(x);

    private static readonly CurvePoint[] Constants = new CurvePoint[] { new BinaryFieldElement3(BigInteger.One) };

    protected readonly BinaryPoint163 field;

    public BinaryCurve163() : base(163, 3, 6, 7)
    {
        field = new BinaryPoint163(this, null, null);
        // The IFieldFactory cast routes through the override above, so the coefficient is built as
        // a BinaryFieldElement3; A is the element one.
        CoefficientA = ((IFieldFactory)this).FromBigInteger(BigInteger.One);
        CoefficientB = ((IFieldFactory)this).FromBigInteger(new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071139059))));
        Order = new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071138944)));
        Cofactor = BigInteger.Two;
        CoordinateSystem = 6;
    }

    /// <summary>
    /// Keeps the curve, a table of 64-bit words and its size exactly as passed; the array itself is
    /// held, not copied.
    /// </summary>
    private sealed class CurvePointTable : MultiplierBase
    {
        private readonly BinaryCurve163 curve;
        private readonly ulong[] table;
        private readonly int size;

        internal CurvePointTable(BinaryCurve163 curve, ulong[] table, int size)
        {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
