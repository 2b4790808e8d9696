internal sealed class KeyPairHolder3 : AdapterBase {
    private readonly ProviderWrapper provider;
    private readonly ChangeTracker tracker;
    public KeyPairHolder3(ProviderWrapper provider, ChangeTracker tracker) {
        if (provider == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071110894));
        }
        if (tracker == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071110885));
        }
        this.provider = provider;
        this.tracker = tracker;
    }
    public KeyPairHolder3(ExpressionSource source) {
        if (source == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071110800));
        }
        // Provider and tracker come straight from the source with no null check, unlike the other
        // constructor, which rejects nulls.
        provider = source.GetProvider();
        tracker = source.GetTracker();
    }
}
