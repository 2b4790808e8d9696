internal sealed class CryptoTransformWrapper : BlockTransform2 {
    private System.Security.Cryptography.ICryptoTransform transform;
    public CryptoTransformWrapper(System.Security.Cryptography.ICryptoTransform transform) {
        this.transform = transform;
    }
    /// <summary>
    /// The wrapper owns the transform it was given and disposes it; callers must not use the
    /// transform after disposing the wrapper.
    /// </summary>
    public override void Dispose() {
        transform.Dispose();
    }

    public override int TransformBlock(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset) {
        return transform.TransformBlock(input, inputOffset, inputCount, output, outputOffset);
    }

    public override byte[] TransformFinalBlock(byte[] input, int inputOffset, int inputCount) {
        return transform.TransformFinalBlock(input, inputOffset, inputCount);
    }
}
