/*
 * Defines one fixed curve on the BinaryCurve base, passing it 193, 15, 0 and 0. Both coefficients
 * and the order are decoded from string-table entries and read as unsigned magnitudes, and the
 * cofactor is two.
 */
using Org.BouncyCastle.Math;

internal sealed class Sect193Curve : BinaryCurve
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new Sect193FieldElement(x);

    /// <summary>
    /// A one-element array holding the field element one, built once for the type.
    /// </summary>
    private static readonly CurvePoint[] defaultPoints = new CurvePoint[1]
    {
        new Sect193FieldElement(BigInteger.One)
    };

    protected readonly Sect193Point context;

    public Sect193Curve()
        : base(193, 15, 0, 0)
    {
        context = new Sect193Point(this, null, null);
        // The sign argument 1 makes the decoded bytes an unsigned big-endian magnitude before
        // FromBigInteger wraps them as a field element.
        coefficientA = FromBigInteger(new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071138436))));
        coefficientB = FromBigInteger(new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071138381))));
        order = new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071138314)));
        cofactor = BigInteger.Two;
        coordinateSystem = 6;
    }

    private sealed class LookupTable : MultiplierBase
    {
        private readonly Sect193Curve curve;

        private readonly ulong[] table;

        private readonly int size;

        internal LookupTable(Sect193Curve curve, ulong[] table, int size)
        {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
