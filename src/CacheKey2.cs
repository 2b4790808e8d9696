/// <summary>
/// Key of a cached block-cipher schedule.
/// </summary>
internal sealed class CacheKey2
{
}
