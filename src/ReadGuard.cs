/// <summary>
/// Cipher wrapper over a block-cipher transform and a byte stream, with a closed flag that starts
/// false.
/// </summary>
internal sealed class ReadGuard : ICipher {
    private readonly BlockCipherTransform transform;
    private readonly IByteStream stream;
    private bool closed;
    public ReadGuard(BlockCipherTransform transform, IByteStream stream) {
        this.transform = transform;
        this.stream = stream;
    }
}
