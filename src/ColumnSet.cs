/// <summary>
/// Holds an array of entry keys and hands out shallow copies, so callers cannot reorder its array.
/// </summary>
internal sealed class ColumnSet
{
    private readonly EntryKey[] _keys;

    internal ColumnSet(EntryKey[] keys)
    {
        _keys = keys;
    }

    internal EntryKey[] ToArray()
    {
        return (EntryKey[])_keys.Clone();
    }

    internal int GetCount()
    {
        return _keys.Length;
    }
}
