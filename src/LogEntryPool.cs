/// <summary>
/// Holds log-entry settings (threshold, level, capacity, reserve and an optional maximum) plus
/// count and dropped counters. Clear resets both counters and the base list together under one
/// lock.
/// </summary>
internal sealed class LogEntryPool : LevelTrackingList {
    private readonly int threshold;
    private readonly Microsoft.Extensions.Logging.LogLevel level;
    private readonly int initialCapacity;
    private readonly int reserve;
    private readonly int maxCount;
    private readonly System.Collections.Generic.List<LogEntry> entries;
    private int count;
    private int dropped;
    /// <summary>
    /// Passes -1 as the maximum, which skips the size check because that check applies only to
    /// positive values.
    /// </summary>
    public LogEntryPool(int threshold, Microsoft.Extensions.Logging.LogLevel level, int initialCapacity, int reserve) : this(threshold, level, initialCapacity, reserve, -1) {
    }
    private readonly object sync = new object();
    public LogEntryPool(int threshold, Microsoft.Extensions.Logging.LogLevel level, int initialCapacity, int reserve, int maxCount) {
        // For example, threshold 100 and reserve 20 need a maximum of at least 120, so 110 throws
        // while 120 or 0 passes.
        if (maxCount > 0 && maxCount < threshold + reserve) {
            throw new System.ArgumentException();
        }
        this.threshold = threshold;
        this.level = level;
        this.initialCapacity = initialCapacity;
        this.reserve = reserve;
        this.maxCount = maxCount;
        // The list is allocated only when there is no reserve and the initial capacity is
        // positive; in every other case it stays null.
        if (reserve == 0 && initialCapacity > 0) {
            entries = new System.Collections.Generic.List<LogEntry>(initialCapacity);
        }
    }
    public override void Clear() {
        lock (sync) {
            base.Clear();
            count = 0;
            dropped = 0;
        }
    }
}
