/// <summary>
/// Immutable record tying an id and its bytes to a cache entry.
/// </summary>
internal sealed class Record2
{
    private readonly long id;
    private readonly byte[] data;
    private readonly CacheEntry entry;
    internal Record2(long id, byte[] data, CacheEntry entry)
    { this.id = id; this.data = data; this.entry = entry; }
}
