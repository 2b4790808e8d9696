/// <summary>
/// Builds one filter from a single handler, an array of handlers or a BaseWrapper2 source, and
/// keeps it in a readonly field set only during construction.
/// </summary>
internal sealed class CompositeHandler : AdapterBase
{
    private readonly BaseWrapper2 _filter;
    
    private CompositeHandler(BaseWrapper2 source)
    {
        this._filter = FilterResolver.ayky(source, cqj.wbn);
    }
    
    public CompositeHandler(cqj handler)
    {
        this._filter = new FilterResolver(handler);
    }
    
    public CompositeHandler(cqj[] handlers)
    {
        // Array covariance lets the cqj[] be passed as AdapterBase[] without copying its elements.
        AdapterBase[] items = handlers;
        this._filter = FilterResolver.ayky(items);
    }
}
