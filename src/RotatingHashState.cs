internal sealed partial class RotatingHashState : DigestBase
{
    private int wordOffset;
    private static readonly uint[] roundConstants;
    private uint[] state = new uint[8];
    private uint[] block = new uint[16];
    private uint[] expanded = new uint[68];

    /// <summary>
    /// Fills 64 round constants: entries 0 to 15 rotate the first constant left by i, and entries
    /// 16 to 63 rotate the second left by i mod 32.
    /// </summary>
    static RotatingHashState()
    {
        roundConstants = new uint[64];
        for (int i = 0; i < 16; i++)
        {
            uint low = 2043430169u;
            // At i = 0, C# masks the right shift by 32 to a shift of 0, so the OR still yields the
            // constant unchanged, as a rotation by 0 should.
            roundConstants[i] = low << i | low >> 32 - i;
        }
        for (int i = 16; i < 64; i++)
        {
            int shift = i % 32;
            uint high = 2055708042u;
            roundConstants[i] = high << shift | high >> 32 - shift;
        }
    }

    public RotatingHashState()
    {
        __nd27dc53fd8f90f0db6269986();
    }

    public RotatingHashState(RotatingHashState other) : base(other)
    {
        afzs(other);
    }

    /// <summary>
    /// The hashing is done by the BouncyCastle SM3Digest.
    /// </summary>
    protected override Org.BouncyCastle.Crypto.IDigest CreateEngine() => new Org.BouncyCastle.Crypto.Digests.SM3Digest();

    private void afzs(RotatingHashState other) => CopyState(other);
}
