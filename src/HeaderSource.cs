/// <summary>
/// Bundles a VersionedContext, a ProviderWrapper and a ChangeTracker, each required and checked in
/// that order, with an optional BaseWrapper2. GetContext returns the stored context.
/// </summary>
internal sealed class HeaderSource : AdapterBase
{
    private readonly VersionedContext context;
    private readonly ProviderWrapper provider;
    private readonly ChangeTracker tracker;
    private readonly BaseWrapper2 wrapper;

    public HeaderSource(VersionedContext context, ProviderWrapper provider, ChangeTracker tracker, BaseWrapper2 wrapper)
    {
        this.context = context ?? throw new System.ArgumentNullException(StringTable.vqk(2071145961));
        this.provider = provider ?? throw new System.ArgumentNullException(StringTable.vqk(2071145956));
        this.tracker = tracker ?? throw new System.ArgumentNullException(StringTable.vqk(2071145875));
        // Only the wrapper may be null.
        this.wrapper = wrapper;
    }

    public VersionedContext GetContext()
    {
        return context;
    }
}
