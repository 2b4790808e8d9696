/// <summary>
/// Computes a keyed digest with a SplitSecret2 sponge; its output is twice the bit length in bytes,
/// so 128 bits gives 32. Every update calls CheckKey first, which throws InvalidOperationException
/// until a key is marked as set. OutputFinal absorbs the requested length, squeezes, then resets,
/// and the reset re-absorbs any held key at rate 168 for 128 bits or 136 otherwise. Output absorbs
/// a zero length only once, so further calls keep squeezing. Pad fills the padding with 100-byte
/// zero blocks: if the two encodings take 5 bytes, a 32-byte key at rate 168 needs 131 bytes,
/// written as 100 then 31.
/// </summary>
internal sealed class CipherEngine4 : BlockTransformBase, IDigest3, IByteStream
{
    public override int GetBlockSize() => outputLength;
    private static readonly byte[] ZeroBlock = new byte[100];

    private readonly SplitSecret2 secret;
    private readonly int bitLength;
    private readonly int outputLength;
    private byte[] buffer;
    private bool initialised;
    private bool finished;

    public CipherEngine4(int bitLength, byte[] key)
    {
        secret = new SplitSecret2(bitLength, Transcoder.GetBytes(StringTable.Get(2071044172)), key);
        this.bitLength = bitLength;
        outputLength = bitLength * 2 / 8;
    }

    // KMAC (NIST SP 800-185): cSHAKE named "KMAC" over the padded key, then the message, then the
    // output length. buffer holds the key, initialised tells that a key is set, finished that the
    // output length has been absorbed.

    public string AlgorithmName => "KMAC" + secret.AlgorithmName.Substring(6);

    public int GetDigestSize() => outputLength;

    public int GetSize() => outputLength;

    public int __nd27dc53fd8f90f0db6269986() => outputLength;

    public int GetLength() => outputLength;

    public int GetByteLength() => secret.GetByteLength();

    public void Update(byte input)
    {
        CheckKey();
        secret.Update(input);
    }

    public void BlockUpdate(byte[] input, int offset, int length)
    {
        CheckKey();
        secret.BlockUpdate(input, offset, length);
    }

    public void BlockUpdate(System.ReadOnlySpan<byte> input)
    {
        CheckKey();
        secret.BlockUpdate(input);
    }

    public int DoFinal(byte[] output, int offset) => OutputFinal(output, offset, outputLength);

    public int DoFinal(System.Span<byte> output) => OutputFinal(output.Slice(0, outputLength));

    public int Read(byte[] output, int offset) => DoFinal(output, offset);

    public int OutputFinal(byte[] output, int offset, int length) => OutputFinal(new System.Span<byte>(output, offset, length));

    public int OutputFinal(System.Span<byte> output)
    {
        if (!finished)
            AbsorbLength(output.Length);
        int written = secret.OutputFinal(output);
        Reset();
        return written;
    }

    public int Output(byte[] output, int offset, int length) => Output(new System.Span<byte>(output, offset, length));

    public int Output(System.Span<byte> output)
    {
        if (!finished)
        {
            // An open-ended output encodes its length as zero.
            AbsorbLength(0);
            finished = true;
        }
        return secret.Output(output);
    }

    public void Reset()
    {
        secret.Reset();
        if (buffer != null)
            Pad(buffer, bitLength == 128 ? 168 : 136);
        finished = false;
    }

    private void CheckKey()
    {
        if (!initialised)
            throw new System.InvalidOperationException("no key set");
    }

    private void AbsorbLength(int outputBytes)
    {
        CheckKey();
        byte[] encoded = SplitSecret2.RightEncode(outputBytes * 8L);
        secret.BlockUpdate(encoded, 0, encoded.Length);
    }

    /// <summary>bytepad(encode_string(key), rate): the key framed and zero-padded to whole blocks.</summary>
    private void Pad(byte[] key, int rate)
    {
        byte[] header = SplitSecret2.LeftEncode(rate);
        byte[] keyLength = SplitSecret2.LeftEncode(key.Length * 8L);
        secret.BlockUpdate(header, 0, header.Length);
        secret.BlockUpdate(keyLength, 0, keyLength.Length);
        secret.BlockUpdate(key, 0, key.Length);
        int required = rate - (header.Length + keyLength.Length + key.Length) % rate;
        if (required > 0 && required != rate)
        {
            while (required > ZeroBlock.Length)
            {
                secret.BlockUpdate(ZeroBlock, 0, ZeroBlock.Length);
                required -= ZeroBlock.Length;
            }
            secret.BlockUpdate(ZeroBlock, 0, required);
        }
    }
}
