/*
 * Fixes a binary curve of degree 113 with reduction term 9. Its two coefficients and its order are
 * read as unsigned hex from the string table, with cofactor 2 and coordinate system 6. Field
 * elements are built as BinaryFieldElement4. LookupTable only holds a curve, a ulong table and its
 * size.
 */
using Org.BouncyCastle.Math;

/// <summary>
/// Binary elliptic curve over a field of degree 113.
/// </summary>
internal sealed partial class BinaryCurve113 : BinaryCurve
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new BinaryFieldElement4(x);

    protected readonly CurvePointCoder pointCoder;

    public BinaryCurve113() : base(113, 9, 0, 0)
    {
        pointCoder = new CurvePointCoder(this, null, null);
        // Going through IFieldFactory turns the number into a field element of this curve.
        curveA = ((IFieldFactory)this).FromBigInteger(new BigInteger(1, ByteCodec.FromHex(StringTable.Get(2071136274))));
        curveB = ((IFieldFactory)this).FromBigInteger(new BigInteger(1, ByteCodec.FromHex(StringTable.Get(2071136311))));
        order = new BigInteger(1, ByteCodec.FromHex(StringTable.Get(2071136712)));
        cofactor = BigInteger.Two;
        coordinateSystem = 6;
    }

    private static readonly CurvePoint[] UnitElements = new CurvePoint[] { new BinaryFieldElement4(BigInteger.One) };

    private sealed partial class LookupTable : MultiplierBase
    {
        private readonly BinaryCurve113 curve;
        private readonly ulong[] table;
        private readonly int size;

        internal LookupTable(BinaryCurve113 curve, ulong[] table, int size)
        {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
