public static partial class EventRegistry
{
    static EventRegistry()
    {
        // entries is filled by ofx() in the static constructor, before any other member of
        // EventRegistry runs.
        ofx();
    }
    private static System.Collections.Generic.SortedDictionary<string, RegistryItem> entries;

    private static void ofx()
    {
        entries = new System.Collections.Generic.SortedDictionary<string, RegistryItem>(System.StringComparer.Ordinal);
    }

    /// <summary>
    /// Hands the event to every handler registered for its type, in the order they registered.
    /// </summary>
    public static void Publish(object e)
    {
        System.Action<object>[] handlers;
        lock (entries)
        {
            if (e == null || !entries.TryGetValue(e.GetType().FullName, out RegistryItem item))
            {
                return;
            }
            handlers = item.Handlers.ToArray();
        }
        foreach (System.Action<object> handler in handlers)
        {
            handler(e);
        }
    }
}
