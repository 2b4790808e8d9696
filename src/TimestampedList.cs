internal sealed partial class TimestampedList : LevelTrackingList, IStreamReader
{
    private DateTime timestamp;

    /// <summary>
    /// Initializes a new instance of the <see cref="TimestampedList"/> class.
    /// </summary>
    public TimestampedList()
    {
        // The timestamp is the UTC time of construction, and the entry constructor sets it first
        // through this().
        SetTimestamp(DateTime.UtcNow);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TimestampedList"/> class.
    /// </summary>
    /// <param name="entries"> 条目列表. </param>
    public TimestampedList(IEnumerable<ListEntry> entries)
        : this()
    {
        // Entries are added one by one through Add, in order. A null sequence throws when
        // enumerated.
        foreach (ListEntry entry in entries)
        {
            Add(entry);
        }
    }
}
