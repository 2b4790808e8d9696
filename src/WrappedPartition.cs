/// <summary>
/// Adapter around a resolver that is either passed to the private constructor or built as a
/// FilterResolver from one service or from an array of services.
/// </summary>
internal sealed class WrappedPartition : AdapterBase {
    private readonly BaseWrapper2 resolver;
    private WrappedPartition(BaseWrapper2 resolver) {
        this.resolver = resolver;
    }
    public WrappedPartition(ServiceHandle service) {
        resolver = new FilterResolver((AdapterBase)service);
    }
    public WrappedPartition(params ServiceHandle[] services) {
        AdapterBase[] adapters = services;
        resolver = new FilterResolver(adapters);
    }
}
