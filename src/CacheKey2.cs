internal class CacheKey2
{
}
