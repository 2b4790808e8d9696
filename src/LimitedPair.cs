/// <summary>
/// Adapter with two items and an optional extras collection of at most six entries.
/// </summary>
internal sealed class LimitedPair : AdapterBase {
    private readonly Item3 first;
    private readonly Item3 second;
    private readonly BaseWrapper2 extras;
    private LimitedPair(Item3 first, Item3 second, BaseWrapper2 extras) {
        // A null extras is accepted, while seven or more entries throw.
        if (extras != null && extras.Count > 6) {
            throw new System.ArgumentException(StringTable.Get(2071187825));
        }
        this.first = first;
        this.second = second;
        this.extras = extras;
    }
}
