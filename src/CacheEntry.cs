/// <summary>
/// The cache entry a Record2 belongs to.
/// </summary>
internal sealed class CacheEntry
{
}
