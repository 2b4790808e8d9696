/// <summary>
/// Holds a code provider, a stream processor and a block transform, with a work block sized to the
/// transform's block size at construction. The second constructor also takes a block buffer, which
/// the first leaves null. The key info, key material, two byte arrays and the initialized flag
/// start unset at null and false.
/// </summary>
internal sealed class StreamContext {
    private readonly ICodeProvider codeProvider;
    private readonly IStreamProcessor processor;
    private readonly BlockTransformBase transform;
    private readonly BlockBuffer blockBuffer;
    private readonly byte[] block;
    private bool initialized;
    private KeyInfo localKey;
    private KeyInfo remoteKey;
    private KeyMaterial2 material;
    private byte[] firstBytes;
    private byte[] secondBytes;
    public StreamContext(ICodeProvider codeProvider, IStreamProcessor processor, BlockTransformBase transform) {
        this.codeProvider = codeProvider;
        this.processor = processor;
        this.transform = transform;
        blockBuffer = null;
        block = new byte[transform.GetBlockSize()];
    }
    public StreamContext(ICodeProvider codeProvider, IStreamProcessor processor, BlockTransformBase transform, BlockBuffer blockBuffer) {
        this.codeProvider = codeProvider;
        this.processor = processor;
        this.transform = transform;
        this.blockBuffer = blockBuffer;
        block = new byte[transform.GetBlockSize()];
    }
}
