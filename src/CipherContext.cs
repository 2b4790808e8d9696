/*
 * Tree-style hash context. Input is grouped into blocks of keySize bytes; each block is hashed by
 * one SplitSecret2, and that result is absorbed by a second one whose output is the digest. Reset,
 * which the constructor runs, seeds inner with the encoded block size, and Update and BlockUpdate
 * buffer or compress blocks. Finish appends the counts once; OutputFinal then reads and resets,
 * while Output keeps reading without resetting.
 */
using System;

internal sealed partial class CipherContext : IDigest3, IByteStream
{
    private readonly SplitSecret2 inner;
    private readonly SplitSecret2 outer;
    private readonly int bitLength;
    private readonly int outputBytes;
    private readonly int keySize;
    private readonly byte[] key;
    private readonly byte[] output;
    private bool initialized;
    private int position;
    private int count;

    public CipherContext(int bitLength, byte[] customization, int keySize, int outputBits)
    {
        // A block size of zero or less is rejected before any state is built, since key would be
        // empty and no block could ever fill.
        if (keySize <= 0)
            throw new ArgumentException(StringTable.vqk(2071098560), StringTable.vqk(2071098526));
        inner = new SplitSecret2(bitLength, FunctionName, customization);
        outer = new SplitSecret2(bitLength, new byte[0], new byte[0]);
        this.bitLength = bitLength;
        this.keySize = keySize;
        // Rounds bits up to whole bytes; for example, 12 output bits give 2 bytes and 256 give 32.
        outputBytes = (outputBits + 7) / 8;
        key = new byte[keySize];
        // Each block hash is twice bitLength bits long, for example 32 bytes when bitLength is
        // 128.
        output = new byte[bitLength * 2 / 8];
        __nd27dc53fd8f90f0db6269986();
    }

    public CipherContext(CipherContext other)
    {
        inner = new SplitSecret2(other.inner);
        outer = new SplitSecret2(other.outer);
        bitLength = other.bitLength;
        keySize = other.keySize;
        outputBytes = other.outputBytes;
        key = ArrayHelper.bkyb(other.key);
        output = ArrayHelper.bkyb(other.output);
        initialized = other.initialized;
        position = other.position;
        count = other.count;
    }

    private static readonly byte[] FunctionName = Transcoder.ammo(StringTable.vqk(2071098517));

    // ParallelHash (NIST SP 800-185): the input is cut into blocks of keySize bytes, each block is
    // hashed by the outer cSHAKE, and the block hashes are fed to the inner cSHAKE. key holds the
    // pending block, output one block hash, count the number of blocks hashed; initialized is set
    // once the final length has been absorbed.

    public string AlgorithmName => "ParallelHash" + inner.AlgorithmName.Substring(6);

    public int GetDigestSize() => outputBytes;

    public int GetSize() => outputBytes;

    int IByteStream.__nd27dc53fd8f90f0db6269986() => outputBytes;

    public int GetLength() => outputBytes;

    /// <summary>
    /// Both this and GetBlockSize report inner's byte length, not keySize.
    /// </summary>
    public int GetByteLength() => inner.GetByteLength();

    public int GetBlockSize() => inner.GetByteLength();

    public void Update(byte input)
    {
        // Buffers one byte, and reaching keySize bytes compresses the block at once, so position
        // stays below key.Length between calls.
        key[position++] = input;
        if (position == key.Length)
            CompressPending();
    }

    public void BlockUpdate(byte[] input, int offset, int length) => BlockUpdate(input.AsSpan(offset, length));

    public void BlockUpdate(ReadOnlySpan<byte> input)
    {
        int i = 0;
        // Fill a partly filled block first, then hash whole blocks straight from the input.
        while (position != 0 && i < input.Length)
            Update(input[i++]);
        // Example with keySize 8, position 5 and 20 input bytes: 3 bytes complete the pending
        // block, two whole blocks take bytes 3 to 18, and the last byte is buffered, leaving
        // position at 1.
        while (input.Length - i >= key.Length)
        {
            Compress(input.Slice(i, key.Length));
            i += key.Length;
        }
        while (i < input.Length)
            Update(input[i++]);
    }

    public int DoFinal(byte[] output, int offset) => OutputFinal(output, offset, outputBytes);

    public int DoFinal(Span<byte> output) => OutputFinal(output.Slice(0, outputBytes));

    public int Read(byte[] output, int offset) => DoFinal(output, offset);

    public int OutputFinal(byte[] output, int offset, int length) => OutputFinal(output.AsSpan(offset, length));

    public int OutputFinal(Span<byte> output)
    {
        // Finish runs only once per message; if Output already ran, this step is skipped and the
        // absorbed length stays 0.
        if (!initialized)
            Finish(outputBytes);
        int written = inner.OutputFinal(output);
        // Leaves the context ready for a new message, with the block-size header already absorbed.
        Reset();
        return written;
    }

    public int Output(byte[] output, int offset, int length) => Output(output.AsSpan(offset, length));

    public int Output(Span<byte> output)
    {
        // Encodes an output length of 0, which marks open-ended output; later calls keep reading
        // from inner without absorbing anything again.
        if (!initialized)
            Finish(0);
        return inner.Output(output);
    }

    public void Reset()
    {
        inner.Reset();
        Array.Clear(key, 0, key.Length);
        // The block size is absorbed again at every reset, so it prefixes every message.
        byte[] header = SplitSecret2.LeftEncode(keySize);
        inner.BlockUpdate(header, 0, header.Length);
        count = 0;
        position = 0;
        initialized = false;
    }

    /// <summary>Resets the state; the constructor starts with it.</summary>
    private void __nd27dc53fd8f90f0db6269986() => Reset();

    private void CompressPending()
    {
        Compress(key.AsSpan(0, position));
        position = 0;
    }

    private void Compress(ReadOnlySpan<byte> block)
    {
        outer.BlockUpdate(block);
        outer.OutputFinal(output, 0, output.Length);
        inner.BlockUpdate(output, 0, output.Length);
        count++;
    }

    /// <summary>Absorbs the last block, the block count and the output length in bits.</summary>
    private void Finish(int outputSize)
    {
        // A trailing partial block is hashed at its actual length; for example, 20 bytes with
        // keySize 8 give blocks of 8, 8 and 4, so count is 3.
        if (position != 0)
            CompressPending();
        byte[] blocks = SplitSecret2.RightEncode(count);
        // Multiplying by 8L keeps the bit count in long arithmetic.
        byte[] bits = SplitSecret2.RightEncode(outputSize * 8L);
        inner.BlockUpdate(blocks, 0, blocks.Length);
        inner.BlockUpdate(bits, 0, bits.Length);
        initialized = true;
    }
}
