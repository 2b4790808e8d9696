/*
 * A curve context built on PrimeCurveBase, with its order taken from bng.rot. The constructor
 * fills the base fields rfq, rfr, rfs, rft and rfu, and FromBigInteger wraps each value in a new
 * bng.
 */
using Org.BouncyCastle.Math;

internal sealed class CurveContext : PrimeCurveBase
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new bng(x);

    protected readonly adc curveContext;

    /// <summary>
    /// Order is passed to the base constructor, which is safe because a static readonly field is
    /// initialised before any instance is created.
    /// </summary>
    public CurveContext() : base(Order, true)
    {
        curveContext = new adc(this, null, null);
        // rfq and rfr go through the IFieldFactory conversion, while rfs stays a plain BigInteger.
        // The leading 1 reads the decoded bytes as a positive big-endian magnitude.
        rfq = ((IFieldFactory)this).__na5ce1072bb59b885a3cb9a33(new BigInteger(1, ByteCodec.jys(StringTable.vqk(2071134950))));
        rfr = ((IFieldFactory)this).__na5ce1072bb59b885a3cb9a33(new BigInteger(1, ByteCodec.jys(StringTable.vqk(2071134881))));
        rfs = new BigInteger(1, ByteCodec.jys(StringTable.vqk(2071134816)));
        rft = BigInteger.bhjw;
        rfu = 2;
    }

    public static readonly BigInteger Order = bng.rot;

    private static readonly CurvePoint[] points = new CurvePoint[] { new bng(BigInteger.bhjw) };

    private sealed class LookupTable : MultiplierBase
    {
        private readonly CurveContext curve;
        private readonly uint[] table;
        private readonly int size;

        /// <summary>
        /// Keeps the table array itself rather than a copy, together with size, which is stored as
        /// given.
        /// </summary>
        internal LookupTable(CurveContext curve, uint[] table, int size)
        {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
