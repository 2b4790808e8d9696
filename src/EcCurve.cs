using Org.BouncyCastle.Math;

sealed class EcCurve : PrimeCurveBase
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new FieldElement5(x);

    public static readonly BigInteger Prime = FieldElement5.lyk;

    private static readonly CurvePoint[] AffineCoordinates = new CurvePoint[] { new FieldElement5(BigInteger.bhjw) };

    protected readonly CurvePoint2 infinity;
    private sealed class LookupTable : MultiplierBase
    {
        private readonly EcCurve outer;
        private readonly uint[] table;
        private readonly int size;

        internal LookupTable(EcCurve outer, uint[] ks, int off)
        {
            this.outer = outer;
            this.table = ks;
            this.size = off;
        }
    }
    public EcCurve()
        : base(Prime, true)
    {
        // The point at infinity has null coordinates and is built once per curve.
        infinity = new CurvePoint2(this, null, null);
        // rfq and rfr go through the field factory, while rfs and rft stay plain BigIntegers
        // rather than field elements.
        rfq = ((IFieldFactory)this).__na5ce1072bb59b885a3cb9a33(new BigInteger(1, ByteCodec.jys(StringTable.vqk(2071149211))));
        rfr = ((IFieldFactory)this).__na5ce1072bb59b885a3cb9a33(new BigInteger(1, ByteCodec.jys(StringTable.vqk(2071149226))));
        rfs = new BigInteger(1, ByteCodec.jys(StringTable.vqk(2071149125)));
        rft = BigInteger.bhjw;
        rfu = 2;
    }
}
