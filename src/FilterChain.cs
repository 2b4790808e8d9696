/// <summary>
/// Holds a filter factory, an algorithm entry and the filters that FilterResolver builds from the
/// given definitions at construction.
/// </summary>
internal sealed class FilterChain : AdapterBase
{
    private readonly FilterFactory factory;
    private readonly AlgorithmEntry algorithm;
    private readonly BaseWrapper2 filters;

    public FilterChain(FilterFactory factory, AlgorithmEntry algorithm, FilterDefinition[] definitions)
    {
        this.factory = factory;
        this.algorithm = algorithm;
        filters = FilterResolver.Resolve(definitions);
    }
}
