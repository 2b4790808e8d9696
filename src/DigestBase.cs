using System;
using BcDigest = Org.BouncyCastle.Crypto.IDigest;
using Org.BouncyCastle.Utilities;

/// <summary>
/// Base of the block digests (SHA-1, SHA-256, SHA-512/t, RIPEMD-160, SM3, GOST R 34.11-2012): each subclass names its
/// algorithm, and the package's digest of that algorithm does the hashing. Also usable as the
/// package's IDigest, so HMAC and the KDFs take it directly.
/// </summary>
internal abstract class DigestBase : IByteStream, BcDigest
{
    private BcDigest engine;

    protected DigestBase()
    {
    }

    protected DigestBase(DigestBase other)
    {
    }

    /// <summary>A fresh instance of the package's digest of this algorithm.</summary>
    protected abstract BcDigest CreateEngine();

    private BcDigest Engine => engine ??= CreateEngine();

    /// <summary>Starts over with a fresh instance of the algorithm.</summary>
    protected void Restart()
    {
        engine = CreateEngine();
    }

    /// <summary>Takes over the other digest's state, leaving the two independent.</summary>
    protected void CopyState(DigestBase other)
    {
        engine = (BcDigest)((IMemoable)other.Engine).Copy();
    }

    public string AlgorithmName => Engine.AlgorithmName;

    public int GetDigestSize() => Engine.GetDigestSize();

    public int GetSize() => Engine.GetDigestSize();

    public int __nd27dc53fd8f90f0db6269986() => Engine.GetDigestSize();

    public int GetLength() => Engine.GetDigestSize();

    public int GetByteLength() => Engine.GetByteLength();

    public int GetBlockSize() => Engine.GetByteLength();

    public void Update(byte input) => Engine.Update(input);

    public void BlockUpdate(byte[] input, int offset, int length) => Engine.BlockUpdate(input, offset, length);

    public void BlockUpdate(ReadOnlySpan<byte> input) => Engine.BlockUpdate(input);

    public int DoFinal(byte[] output, int offset) => Engine.DoFinal(output, offset);

    public int DoFinal(Span<byte> output) => Engine.DoFinal(output);

    public int Read(byte[] output, int offset) => Engine.DoFinal(output, offset);

    public void Reset() => Engine.Reset();
}
