/*
 * Defines one fixed curve on the BinaryCurve base, passing it 131, 2, 3 and 8. Both coefficients
 * and the order are decoded from string-table entries and read as unsigned magnitudes, and the
 * cofactor is two.
 */
using Org.BouncyCastle.Math;

internal sealed class Sect131Curve : BinaryCurve
{
    /// <summary>
    /// Every field value this curve makes is a Sect131FieldElement, the coefficients set below
    /// included.
    /// </summary>
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new Sect131FieldElement(x);

    private static readonly CurvePoint[] defaultPoints = new CurvePoint[1]
    {
        new Sect131FieldElement(BigInteger.One)
    };

    protected readonly Sect131Point context;

    public Sect131Curve()
        : base(131, 2, 3, 8)
    {
        context = new Sect131Point(this, null, null);
        // Each coefficient goes through FromBigInteger, so it is stored as this curve's own field
        // element type.
        coefficientA = FromBigInteger(new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071140191))));
        coefficientB = FromBigInteger(new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071140212))));
        order = new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071140109)));
        cofactor = BigInteger.Two;
        coordinateSystem = 6;
    }

    private sealed class Sect131LookupTable : MultiplierBase
    {
        private readonly Sect131Curve curve;

        private readonly ulong[] table;

        private readonly int size;

        internal Sect131LookupTable(Sect131Curve curve, ulong[] table, int size)
        {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
