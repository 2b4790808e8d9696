/*
 * List filled from a sequence: the parameterless constructor runs first, then Add is called for
 * each item in order.
 */
using System.Collections.Generic;

internal sealed partial class TrackedItemList : LevelTrackingList, IStreamReader {
    public TrackedItemList(System.Collections.Generic.IEnumerable<TrackedItem> items) : this() {
        foreach (TrackedItem item in items) {
            Add(item);
        }
    }
}
