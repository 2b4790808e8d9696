/// <summary>
/// Readable source wrapping a block transform that is stored as given.
/// </summary>
internal sealed class ReadableWrapper : IReadableSource {
    private readonly BlockTransformBase inner;
    public ReadableWrapper(BlockTransformBase inner) {
        this.inner = inner;
    }
}
