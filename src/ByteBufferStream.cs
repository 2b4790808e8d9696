/// <summary>
/// Wraps a block transform and sizes its working block from the transform's GetBufferSize; the
/// pending, previous and next buffers start null.
/// </summary>
internal sealed class ByteBufferStream : CipherBase4, IStreamProcessor
{
    private readonly BlockTransformBase cipher;
    private readonly int blockSize;
    private byte[] pending;
    private int pendingCount;
    private byte[] previous;
    private byte[] next;
    private bool finished;
    private int position;
    private byte[] block;

    public ByteBufferStream(BlockTransformBase cipher)
    {
        this.cipher = cipher;
        blockSize = cipher.GetBufferSize();
        block = new byte[blockSize];
    }
}
