internal sealed class Sect163K1Curve : BinaryCurve {
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new BinaryFieldElement3(x);

    protected readonly CurveGenerator2 generator;
    /// <summary>
    /// Field of degree 163 reduced by the pentanomial x^163 + x^7 + x^6 + x^3 + 1.
    /// </summary>
    public Sect163K1Curve() : base(163, 3, 6, 7) {
        generator = new CurveGenerator2((IFieldFactory)this, (CurvePoint)null, (CurvePoint)null);
        // Koblitz curve with a = b = 1; both coefficients share one element instance.
        curveA = ((IFieldFactory)this).FromBigInteger(Org.BouncyCastle.Math.BigInteger.One);
        curveB = curveA;
        order = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.Decode(StringTable.GetStringResource(2071139494)));
        // The cofactor here is 2, unlike the degree-233 curve.
        cofactor = Org.BouncyCastle.Math.BigInteger.Two;
        coordinateSystem = 6;
    }
    private static readonly CurvePoint[] AffineZs = new CurvePoint[]{new BinaryFieldElement3(Org.BouncyCastle.Math.BigInteger.One)};
    private sealed class LookupTable : MultiplierBase {
        private readonly Sect163K1Curve curve;
        private readonly ulong[] table;
        private readonly int size;
        internal LookupTable(Sect163K1Curve curve, ulong[] table, int size) {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
