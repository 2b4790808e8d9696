sealed class BufferedBlockCipher : IBlockProcessor2
{
    private byte[] initialVector;
    private byte[] currentBlock;
    private byte[] previousBlock;
    private bool encrypting;
    private int blockSize;
    private IBlockProcessor2 cipher;

    public BufferedBlockCipher(IBlockProcessor2 primitive)
    {
        cipher = primitive;
        // All three buffers take the wrapped primitive's block size, read once here.
        blockSize = primitive.__n7b74209bd8e338229fb46809();
        initialVector = new byte[blockSize];
        currentBlock = new byte[blockSize];
        previousBlock = new byte[blockSize];
    }
}
