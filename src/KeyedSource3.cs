/// <summary>
/// Holds a ContextBinding, a ProviderWrapper and a ChangeTracker, all required. The checks run in
/// field order, so a call with several null arguments reports the first one.
/// </summary>
internal sealed class KeyedSource3 : AdapterBase
{
    private readonly ContextBinding binding;
    private readonly ProviderWrapper provider;
    private readonly ChangeTracker tracker;

    public KeyedSource3(ContextBinding binding, ProviderWrapper provider, ChangeTracker tracker)
    {
        this.binding = binding ?? throw new System.ArgumentNullException(StringTable.vqk(2071146489));
        this.provider = provider ?? throw new System.ArgumentNullException(StringTable.vqk(2071146484));
        this.tracker = tracker ?? throw new System.ArgumentNullException(StringTable.vqk(2071146467));
    }
}
