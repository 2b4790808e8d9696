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
}
