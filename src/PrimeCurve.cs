/*
 * A prime curve whose field elements are PrimeFieldElement instances. The constructor hands the
 * static Prime to the base, creates generator with null coordinates, then sets rfq and rfr from
 * BigInteger constants through the field factory, rfs from a hex string, rft and rfu.
 * PrecomputedEntry bundles the curve with a uint table and its size.
 */
using Org.BouncyCastle.Math;

internal sealed class PrimeCurve
    : PrimeCurveBase
{
    /// <summary>
    /// Every integer that the base turns into an element becomes a PrimeFieldElement.
    /// </summary>
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new PrimeFieldElement(x);

    protected readonly hqk generator;

    public PrimeCurve()
        : base(Prime, true)
    {
        // generator receives this curve as its IFieldFactory, with both coordinates null.
        this.generator = new hqk((IFieldFactory)this, (CurvePoint)null, (CurvePoint)null);

        this.rfq = ((IFieldFactory)this).__na5ce1072bb59b885a3cb9a33(BigInteger.bhjv);
        this.rfr = ((IFieldFactory)this).__na5ce1072bb59b885a3cb9a33(BigInteger.bhkc);
        // BigInteger with sign 1 reads the hex bytes as a positive magnitude.
        this.rfs = new BigInteger(1,
            ByteCodec.jys("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEBAAEDCE6AF48A03BBFD25E8CD0364141"));
        this.rft = BigInteger.bhjw;
        this.rfu = 2;
    }

    /// <summary>
    /// Static readonly fields are set before any instance constructor runs, so base(Prime, true)
    /// receives this value.
    /// </summary>
    public static readonly BigInteger Prime = PrimeFieldElement.ajap;

    /// <summary>
    /// A one-element array holding a PrimeFieldElement built from BigInteger.bhjw.
    /// </summary>
    private static readonly CurvePoint[] defaultElements = new CurvePoint[] { new PrimeFieldElement(BigInteger.bhjw) };

    private sealed class PrecomputedEntry
        : MultiplierBase
    {
        private readonly PrimeCurve curve;
        private readonly uint[] table;
        private readonly int size;

        internal PrecomputedEntry(PrimeCurve curve, uint[] table, int size)
        {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
