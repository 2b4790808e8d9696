internal sealed class CurveDomain {
    protected readonly Org.BouncyCastle.Math.BigInteger Prime;
    protected readonly Org.BouncyCastle.Math.BigInteger Order;
    protected readonly CurveDefinition Definition;
    public CurveDomain(Org.BouncyCastle.Math.BigInteger prime, Org.BouncyCastle.Math.BigInteger order, CurveDefinition definition) {
        Prime = prime;
        Order = order;
        Definition = definition;
    }
}
