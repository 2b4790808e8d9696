/*
 * Fixed-size hash whose work is done by the BouncyCastle Blake2bDigest, with the public members
 * forwarding to it. A new instance builds that digest from the output size plus the key, salt and
 * personalization fields. A copy duplicates those fields and takes a copy of the other's digest
 * state.
 */
using System;

internal sealed partial class HashState6 : IByteStream
{
    private static readonly ulong[] InitialVector;
    private static readonly byte[] Sigma;
    private byte[] key;
    private byte[] salt;
    private byte[] personalization;
    private int bufferPosition;
    private ulong counterLow;
    private ulong counterHigh;
    private ulong finalFlag;
    private readonly ulong[] chain = new ulong[8];
    private readonly byte[] buffer = new byte[128];
    private int outputLength = 64;

    public HashState6(HashState6 other)
    {
        Array.Copy(other.chain, 0, chain, 0, 8);
        Array.Copy(other.buffer, 0, buffer, 0, 128);
        bufferPosition = other.bufferPosition;
        personalization = ArrayHelper.bkyb(other.personalization);
        outputLength = other.outputLength;
        salt = ArrayHelper.bkyb(other.salt);
        key = ArrayHelper.bkyb(other.key);
        counterLow = other.counterLow;
        counterHigh = other.counterHigh;
        finalFlag = other.finalFlag;
        // The running hash lives in engine, so copying it through IMemoable is what carries the
        // other's progress over.
        CopyEngine(other.engine);
    }

    public HashState6(int bitLength)
    {
        // Accepts 8 to 512 bits in whole bytes, which is 1 to 64 output bytes; for example, 256
        // bits gives outputLength 32.
        if (bitLength < 8 || bitLength > 512 || bitLength % 8 != 0)
            throw new ArgumentException(StringTable.vqk(2071096674));
        outputLength = bitLength / 8;
        // key, salt and personalization are still unset at this point when the digest is built.
        agcc();
    }

    /// <summary>The package's digest of this algorithm, which does the hashing.</summary>
    private Org.BouncyCastle.Crypto.IDigest engine;

    public int GetSize() => engine.GetDigestSize();

    public int __nd27dc53fd8f90f0db6269986() => engine.GetDigestSize();

    public int GetLength() => engine.GetDigestSize();

    public int GetBlockSize() => engine.GetByteLength();

    public void BlockUpdate(byte[] input, int offset, int length) => engine.BlockUpdate(input, offset, length);

    public int Read(byte[] output, int offset) => engine.DoFinal(output, offset);

    public void Reset() => engine.Reset();

    private void CopyEngine(Org.BouncyCastle.Crypto.IDigest other) => engine = (Org.BouncyCastle.Crypto.IDigest)((Org.BouncyCastle.Utilities.IMemoable)other).Copy();

    /// <summary>Starts the hash over with this instance's size, key, salt and personalization.</summary>
    private void agcc() => engine = new Org.BouncyCastle.Crypto.Digests.Blake2bDigest(key, outputLength, salt, personalization);
}
