internal sealed class CipherEngine4 : BlockTransformBase, IDigest3, IByteStream
{
    public override int GetBlockSize() => outputLength;
    /// <summary>
    /// One 100-byte zero buffer is shared by every instance.
    /// </summary>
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
        // The output is twice the bit length, counted in bytes: 256 bits gives 64.
        outputLength = bitLength * 2 / 8;
    }
}
