internal sealed class CacheRef
{
    public WeakPair target;
}
