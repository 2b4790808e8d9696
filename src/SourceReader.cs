internal sealed class SourceReader : AdapterBase {
    private readonly NameResolver resolver;
    private readonly NumberWrapper number;
    private readonly ChangeTracker tracker;
    public SourceReader(NameResolver resolver, NumberWrapper number, ChangeTracker tracker) {
        if (resolver == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071158262));
        }
        if (number == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071158253));
        }
        this.resolver = resolver;
        this.number = number;
        // The tracker is stored without a null check, unlike the resolver and number, so it may be
        // null here.
        this.tracker = tracker;
    }
}
