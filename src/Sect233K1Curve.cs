internal sealed class Sect233K1Curve : BinaryCurve {
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new BinaryFieldElement2(x);

    protected readonly CurveGenerator generator;
    /// <summary>
    /// Field of degree 233 reduced by x^233 + x^74 + 1; the trailing zeros mark a trinomial rather
    /// than a pentanomial.
    /// </summary>
    public Sect233K1Curve() : base(233, 74, 0, 0) {
        generator = new CurveGenerator((IFieldFactory)this, (CurvePoint)null, (CurvePoint)null);
        // Koblitz curve with a = 0 and b = 1.
        curveA = ((IFieldFactory)this).FromBigInteger(Org.BouncyCastle.Math.BigInteger.Zero);
        curveB = ((IFieldFactory)this).FromBigInteger(Org.BouncyCastle.Math.BigInteger.One);
        order = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.Decode(StringTable.GetStringResource(2071138687)));
        // The group order is the point count divided by this cofactor of 4.
        cofactor = Org.BouncyCastle.Math.BigInteger.Four;
        coordinateSystem = 6;
    }
    /// <summary>
    /// Z is 1 for affine points.
    /// </summary>
    private static readonly CurvePoint[] AffineZs = new CurvePoint[]{new BinaryFieldElement2(Org.BouncyCastle.Math.BigInteger.One)};
    private sealed class LookupTable : MultiplierBase {
        private readonly Sect233K1Curve curve;
        private readonly ulong[] table;
        private readonly int size;
        internal LookupTable(Sect233K1Curve curve, ulong[] table, int size) {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
