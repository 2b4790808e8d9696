class StreamCipherAdapter : IBlockProcessor
{
    private CodeBase parameters;
    private BlockEngine2 engine;
    private bool forEncryption;
    private int keySize;

    public StreamCipherAdapter(int keySizeInBits)
    {
        engine = new BlockEngine2(keySizeInBits);
        parameters = null;
        // Key size in bytes, so 256 bits gives 32.
        keySize = keySizeInBits / 8;
    }
}
