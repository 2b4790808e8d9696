/// <summary>
/// Keeps two BouncyCastle big integers together as a pair that is fixed at construction.
/// </summary>
internal sealed class BigIntPair {
    private readonly Org.BouncyCastle.Math.BigInteger first;
    private readonly Org.BouncyCastle.Math.BigInteger second;
    public BigIntPair(Org.BouncyCastle.Math.BigInteger first, Org.BouncyCastle.Math.BigInteger second) {
        this.first = first;
        this.second = second;
    }
}
