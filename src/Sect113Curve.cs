/*
 * Defines one fixed curve over the field of FieldElement3, whose modulus is passed to the base.
 * The constructor sets both coefficients and the order from byte arrays decoded out of
 * string-table entries, sets the cofactor to one and picks a coordinate system code.
 */
using Org.BouncyCastle.Math;

internal sealed class Sect113Curve : PrimeCurveBase
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new FieldElement3(x);

    public static readonly BigInteger CurveOrder = FieldElement3.Modulus;

    /// <summary>
    /// A one-element array holding the field element one, built once for the type.
    /// </summary>
    private static readonly CurvePoint[] defaultPoints = new CurvePoint[1]
    {
        new FieldElement3(BigInteger.One)
    };

    protected readonly Sect113Point context;

    public Sect113Curve()
        : base(CurveOrder, true)
    {
        // The context point is built from this curve with two null coordinates, before the
        // coefficients below are assigned.
        context = new Sect113Point(this, null, null);
        // BigInteger(1, bytes) reads the bytes as an unsigned big-endian magnitude, so a leading
        // high bit never makes the value negative.
        coefficientA = FromBigInteger(new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071136913))));
        coefficientB = FromBigInteger(new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071136889))));
        order = new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071137268)));
        cofactor = BigInteger.One;
        coordinateSystem = 2;
    }

    private sealed class Sect113LookupTable : MultiplierBase
    {
        private readonly Sect113Curve curve;

        private readonly uint[] table;

        private readonly int size;

        internal Sect113LookupTable(Sect113Curve curve, uint[] table, int size)
        {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
