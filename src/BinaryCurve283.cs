/*
 * Sets up a binary-field curve. The base constructor receives the field parameters. The
 * constructor then makes A the field element one, reads B and the group order from hex strings
 * looked up in StringTable, and sets the cofactor to two and a coordinate-system code.
 * FromBigInteger wraps a value as a FieldElementPoint, which the static DefaultPoints also uses
 * for the value one.
 */
using Org.BouncyCastle.Math;

internal sealed class BinaryCurve283 : BinaryCurve
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new FieldElementPoint(x);

    protected readonly CurveConfig Config;

    public BinaryCurve283() : base(283, 5, 7, 12)
    {
        Config = new CurveConfig(this, null, null);
        A = ((IFieldFactory)this).FromBigInteger(BigInteger.One);
        B = ((IFieldFactory)this).FromBigInteger(new BigInteger(1, ByteCodec.DecodeHex(StringTable.Lookup(2071141865))));
        Order = new BigInteger(1, ByteCodec.DecodeHex(StringTable.Lookup(2071141720)));
        Cofactor = BigInteger.Two;
        CoordinateSystem = 6;
    }

    private static readonly CurvePoint[] DefaultPoints = new CurvePoint[] { new FieldElementPoint(BigInteger.One) };

    private sealed class LookupTable : MultiplierBase
    {
        private readonly BinaryCurve283 outer;
        private readonly ulong[] table;
        private readonly int size;

        internal LookupTable(BinaryCurve283 outer, ulong[] table, int size)
        {
            this.outer = outer;
            this.table = table;
            this.size = size;
        }
    }
}
