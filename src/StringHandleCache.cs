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

    /// <summary>
    /// Holds the string through its weak pair; a releaser seals it when the string is collected.
    /// Null clears the handle.
    /// </summary>
    public void SetValue(string value)
    {
        lock (SyncRoot)
        {
            if (value == null)
            {
                handle = null;
                return;
            }
            WeakPair pair = Providers2.Get(value);
            handle = new CacheRef { target = pair };
            Releasers.GetValue(value, key => new PendingReleaser(key, pair, new cpz()));
        }
    }
}
