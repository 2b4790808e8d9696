/*
 * Defines one fixed curve on the BinaryCurve base, passing it 571, 2, 5 and 10. Coefficient a is
 * one, and coefficient b is a static field element shared by all instances, decoded once from the
 * string table. The order is read as an unsigned magnitude, and the cofactor is two.
 */
using Org.BouncyCastle.Math;

internal sealed class Sect571Curve : BinaryCurve
{
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new Sect571FieldElement(x);

    private static readonly CurvePoint[] defaultPoints = new CurvePoint[1]
    {
        new Sect571FieldElement(BigInteger.One)
    };

    /// <summary>
    /// Decoded once at type initialisation and shared, so every instance holds the same b element.
    /// </summary>
    internal static readonly Sect571FieldElement curveB = new Sect571FieldElement(new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071160361))));

    /// <summary>
    /// Static initialisers run in text order, so curveB is already set when its square root is
    /// taken here; placed above curveB, this line would call Sqrt on null.
    /// </summary>
    internal static readonly Sect571FieldElement curveBSqrt = (Sect571FieldElement)curveB.Sqrt();

    protected readonly Sect571Point context;

    public Sect571Curve()
        : base(571, 2, 5, 10)
    {
        context = new Sect571Point(this, null, null);
        coefficientA = FromBigInteger(BigInteger.One);
        // Reuses the static element instead of decoding the bytes again.
        coefficientB = curveB;
        order = new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071160656)));
        cofactor = BigInteger.Two;
        coordinateSystem = 6;
    }

    private sealed class Sect571LookupTable : MultiplierBase
    {
        private readonly Sect571Curve curve;

        private readonly ulong[] table;

        private readonly int size;

        internal Sect571LookupTable(Sect571Curve curve, ulong[] table, int size)
        {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
