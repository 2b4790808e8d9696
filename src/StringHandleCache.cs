using System.Runtime.CompilerServices;

internal struct StringHandleCache
{
    /// <summary>
    /// The table is weak, so an entry lives only while its string key is still referenced
    /// elsewhere.
    /// </summary>
    private static readonly ConditionalWeakTable<string, PendingReleaser> Releasers = new ConditionalWeakTable<string, PendingReleaser>();
    private static readonly object SyncRoot = new object();

    private CacheRef handle;

    public StringHandleCache(string value)
    {
        handle = new CacheRef { target = Providers2.Get(value) };
    }
}
