internal sealed partial class BigIntegerTriple : KeyParameterBase {
    private readonly Org.BouncyCastle.Math.BigInteger first;
    private readonly Org.BouncyCastle.Math.BigInteger second;
    private readonly Org.BouncyCastle.Math.BigInteger third;
    internal BigIntegerTriple(Org.BouncyCastle.Math.BigInteger first, Org.BouncyCastle.Math.BigInteger second, Org.BouncyCastle.Math.BigInteger third) {
        this.first = first;
        this.second = second;
        this.third = third;
    }
    public override bool Equals(object obj) {
        BigIntegerTriple other = obj as BigIntegerTriple;
        if (other != null) {
            return EqualsTriple(other);
        }
        return false;
    }
    public override int GetHashCode() {
        // Only the first and third values feed the hash, so triples that differ only in the second
        // value share a hash code.
        return System.HashCode.Combine<Org.BouncyCastle.Math.BigInteger, Org.BouncyCastle.Math.BigInteger>(first, third);
    }
}
