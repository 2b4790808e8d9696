/// <summary>
/// Wraps a BaseWrapper2. The wrapper is given directly through a private constructor, or built as a
/// FilterResolver over one request entry or over an array of entries passed as AdapterBase items.
/// </summary>
internal sealed class RequestSet : AdapterBase {
    private readonly BaseWrapper2 wrapped;
    private RequestSet(BaseWrapper2 wrapped) => this.wrapped = wrapped;

    public RequestSet(RequestEntry extension) => this.wrapped = new FilterResolver(extension);

    public RequestSet(params RequestEntry[] entries) {
        AdapterBase[] items = entries;
        this.wrapped = new FilterResolver(items);
    }
}
