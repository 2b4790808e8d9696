/// <summary>
/// Binds a service description to a provider and a change tracker. The provider and tracker are
/// required, while the service may be null.
/// </summary>
internal sealed class ServiceBinding2 : AdapterBase {
    private readonly ServiceInfo service;
    private readonly ProviderWrapper provider;
    private readonly ChangeTracker tracker;
    public ServiceBinding2(ServiceInfo service, ProviderWrapper provider, ChangeTracker tracker) {
        this.service = service;
        this.provider = provider ?? throw new System.ArgumentNullException(StringTable.Get(2071194558));
        this.tracker = tracker ?? throw new System.ArgumentNullException(StringTable.Get(2071194549));
    }
}
