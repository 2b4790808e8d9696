/// <summary>
/// Wraps a cipher and allocates input, output and work buffers of the cipher's block size. The size
/// is read once at construction and reported back by GetBlockSize.
/// </summary>
internal sealed class SizedBlockBuffer : BlockTransformBase, TableCipherBase
{
    public override int GetBlockSize() => blockSize;
    private readonly TableCipherBase inner;

    private readonly int blockSize;

    private readonly byte[] inputBuffer;

    private readonly byte[] outputBuffer;

    private byte[] workBuffer;

    public SizedBlockBuffer(TableCipherBase cipher)
    {
        inner = cipher;
        // All three buffers use this one size, so a later change in the inner cipher's block size
        // would not resize them.
        blockSize = cipher.GetBlockSize();
        inputBuffer = new byte[blockSize];
        outputBuffer = new byte[blockSize];
        workBuffer = new byte[blockSize];
    }
}
