public static partial class EventRegistry
{
    static EventRegistry()
    {
        // entries is filled by ofx() in the static constructor, before any other member of
        // EventRegistry runs.
        ofx();
    }
    private static System.Collections.Generic.SortedDictionary<string, RegistryItem> entries;
}
