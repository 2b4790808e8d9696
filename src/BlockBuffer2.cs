/// <summary>
/// Wraps another engine and allocates three buffers, each one block of that engine. It caches the
/// block size, so GetBlockSize returns the value read at construction, and position starts at zero.
/// </summary>
internal sealed class BlockBuffer2 : IBlockTransform2, IBufferedTransform, TableCipherBase {
    public int GetBlockSize() => blockSize;
    private byte[] initialBlock;
    private byte[] currentBlock;
    private byte[] workBlock;
    private bool forEncryption;
    private int position;
    private readonly int blockSize;
    private readonly TableCipherBase cipher;
    public BlockBuffer2(TableCipherBase cipher) {
        this.cipher = cipher;
        this.initialBlock = new byte[cipher.GetBlockSize()];
        this.blockSize = cipher.GetBlockSize();
        this.currentBlock = new byte[cipher.GetBlockSize()];
        this.workBlock = new byte[cipher.GetBlockSize()];
    }
}
