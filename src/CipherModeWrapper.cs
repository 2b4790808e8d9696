class CipherModeWrapper : IBlockProcessor
{
    private static readonly byte[] sharedBlock;
    private readonly TableCipherBase engine;
    private readonly byte[] wordBuffer;
    private CodeBase parameters;
    private bool firstBlock;

    public CipherModeWrapper(TableCipherBase engine)
    {
        wordBuffer = new byte[4];
        this.engine = engine;
        // Starts in the first-block state; wordBuffer holds one 4-byte word.
        firstBlock = true;
    }
}
