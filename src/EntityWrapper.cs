/// <summary>
/// Wraps a TripleKeyMaterial, held through its KeyBlobBase type, as a chunk source.
/// </summary>
internal sealed class EntityWrapper
    : ChunkSourceBase
{
    private readonly KeyBlobBase key;

    public EntityWrapper(TripleKeyMaterial key)
    {
        this.key = key;
    }
}
