/*
 * SHA-512/t digest of a chosen output size, with the hashing done by the BouncyCastle
 * Sha512tDigest that CreateEngine builds. The constructor validates the size and restarts before
 * its final call, and the copy constructor goes through the base and then CopyState.
 */
using System;

internal sealed partial class KeccakState2 : gsu
{
    private readonly int outputLength;
    private ulong h0;
    private ulong h1;
    private ulong h2;
    private ulong h3;
    private ulong h4;
    private ulong h5;
    private ulong h6;
    private ulong h7;

    public KeccakState2(int bitLength)
    {
        // Rejects 512 and above, sizes that are not whole bytes, and exactly 384. For example, 256
        // passes, giving outputLength 32 and an engine of Sha512tDigest(256).
        if (bitLength >= 512)
            throw new ArgumentException(StringTable.vqk(2071098860), StringTable.vqk(2071098775));
        if (bitLength % 8 != 0)
            throw new ArgumentException(StringTable.vqk(2071098754), StringTable.vqk(2071098784));
        if (bitLength == 384)
            throw new ArgumentException(StringTable.vqk(2071098719), StringTable.vqk(2071098742));
        outputLength = bitLength / 8;
        // afyt ignores its argument and only calls Restart.
        afyt(outputLength * 8);
        __nd27dc53fd8f90f0db6269986();
    }

    public KeccakState2(KeccakState2 other) : base(other)
    {
        outputLength = other.outputLength;
        __nf9c90beaec896c0b43d2426f(other);
    }

    protected override Org.BouncyCastle.Crypto.IDigest CreateEngine() => new Org.BouncyCastle.Crypto.Digests.Sha512tDigest(outputLength * 8);

    /// <summary>Starts over with the initial value of SHA-512/t for this output size.</summary>
    private void afyt(int bitLength) => Restart();

    private void __nf9c90beaec896c0b43d2426f(KeccakState2 other) => CopyState(other);
}
