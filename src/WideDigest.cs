#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed partial class WideDigest : IByteStream, ICipher2
{
    public WideDigest(WideDigest other)
    {
        this.nlq(other);
    }

    /// <summary>
    /// Only 256, 384 and 512-bit digests are allowed. Larger sizes use 16 columns and 14 rounds,
    /// and 256 uses 8 and 10. The block size is columns × 8 bytes, so 64 or 128, and state[0] is
    /// seeded with that block size.
    /// </summary>
    public WideDigest(int bitLength)
    {
        switch (bitLength)
        {
            case 256:
            case 384:
            case 512:
                break;
            default:
                throw new System.ArgumentException(StringTable.vqk(2071095684));
        }

        digestSize = bitLength / 8;
        if (bitLength > 256)
        {
            columns = 16;
            rounds = 14;
        }
        else
        {
            columns = 8;
            rounds = 10;
        }

        blockSize = columns << 3;
        state = new ulong[columns];
        state[0] = (ulong)blockSize;
        tempState = new ulong[columns];
        workState = new ulong[columns];
        buffer = new byte[blockSize];
    }

    private int digestSize;

    private int blockSize;

    private int columns;

    private int rounds;

    private ulong[] state;

    private ulong[] tempState;

    private ulong[] workState;

    private ulong processedBlocks;

    private int bufferOffset;

    private byte[] buffer;

    private static readonly byte[] PermutationA;

    private static readonly byte[] PermutationB;

    private static readonly byte[] PermutationC;

    private static readonly byte[] PermutationD;

    /// <summary>The package's digest of this algorithm, which does the hashing.</summary>
    private Org.BouncyCastle.Crypto.IDigest engine;

    private Org.BouncyCastle.Crypto.IDigest Engine => engine ??= new Org.BouncyCastle.Crypto.Digests.Dstu7564Digest(digestSize * 8);

    public int GetSize() => Engine.GetDigestSize();

    public int __nd27dc53fd8f90f0db6269986() => Engine.GetDigestSize();

    public int GetLength() => Engine.GetDigestSize();

    public int GetBlockSize() => Engine.GetByteLength();

    public void BlockUpdate(byte[] input, int offset, int length) => Engine.BlockUpdate(input, offset, length);

    public int Read(byte[] output, int offset) => Engine.DoFinal(output, offset);

    public void Reset() => Engine.Reset();

    private void CopyEngine(Org.BouncyCastle.Crypto.IDigest other) => engine = (Org.BouncyCastle.Crypto.IDigest)((Org.BouncyCastle.Utilities.IMemoable)other).Copy();

    /// <summary>Takes over the other digest's size and state.</summary>
    private void nlq(WideDigest other)
    {
        digestSize = other.digestSize;
        blockSize = other.blockSize;
        CopyEngine(other.Engine);
    }
}
