/// <summary>
/// Chunk source over a required Source2, whose lookup parameters are built once from its settings.
/// </summary>
internal sealed class ReaderBinding : ChunkSourceBase {
    private readonly Source2 source;
    private readonly LookupParameters parameters;
    public ReaderBinding(Source2 source) {
        this.source = source ?? throw new System.ArgumentNullException(StringTable.Get(2071008648));
        parameters = source.GetSettings().CreateLookup();
    }
}
