using System.Collections.Generic;

/// <summary>
/// Base of the entry lists (LogEntryPool): it holds the entries added, and Clear empties it.
/// </summary>
internal abstract class LevelTrackingList
{
    private readonly List<object> items = new List<object>();

    public void Add(object item)
    {
        items.Add(item);
    }

    public virtual void Clear()
    {
        items.Clear();
    }
}
