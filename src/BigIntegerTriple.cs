internal sealed partial class BigIntegerTriple : acc {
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

    /// <summary>
    /// For a prime whose top 64 bits are all set (p = 2^n - c with small c), the residue c = 2^n - p
    /// used for fast reduction; null for any other prime.
    /// </summary>
    internal static Org.BouncyCastle.Math.BigInteger CalculateResidue(Org.BouncyCastle.Math.BigInteger p) {
        int bitLength = p.BitLength;
        if (bitLength >= 96) {
            Org.BouncyCastle.Math.BigInteger firstWord = p.ShiftRight(bitLength - 64);
            if (firstWord.LongValue == -1L) {
                return Org.BouncyCastle.Math.BigInteger.One.ShiftLeft(bitLength).Subtract(p);
            }
        }
        return null;
    }

    /// <summary>
    /// Same prime field and same value; the residue follows from the prime.
    /// </summary>
    private bool EqualsTriple(BigIntegerTriple other) {
        return first.Equals(other.first) && third.Equals(other.third);
    }

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => third;

    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => PrimeField(first, x);

    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new BigIntegerTriple(first, second, x);
}
