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

    /// <summary>
    /// keySize must be positive. outputBits rounds up to whole bytes, so 12 bits gives 2. The
    /// output buffer holds twice bitLength, so 256 gives 64 bytes.
    /// </summary>
    public CipherContext(int bitLength, byte[] customization, int keySize, int outputBits)
    {
        if (keySize <= 0)
            throw new ArgumentException(StringTable.vqk(2071098560), StringTable.vqk(2071098526));
        // The inner instance carries the function name and customization, while the outer one gets
        // empty arrays.
        inner = new SplitSecret2(bitLength, FunctionName, customization);
        outer = new SplitSecret2(bitLength, new byte[0], new byte[0]);
        this.bitLength = bitLength;
        this.keySize = keySize;
        outputBytes = (outputBits + 7) / 8;
        key = new byte[keySize];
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

    /// <summary>
    /// The static field is initialized before any instance constructor runs, so it is set by the
    /// time the constructor passes it to inner.
    /// </summary>
    private static readonly byte[] FunctionName = Transcoder.ammo(StringTable.vqk(2071098517));
}
