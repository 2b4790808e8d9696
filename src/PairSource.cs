/// <summary>
/// Holds one or two filter collections. First is always built, from one element or from an array;
/// second is set only when a second array is given.
/// </summary>
internal sealed class PairSource : AdapterBase
{
    private readonly BaseWrapper2 first;
    private readonly BaseWrapper2 second;

    public PairSource(fzi element)
    {
        this.first = new FilterResolver(element);
    }

    public PairSource(fzi[] elements)
    {
        this.first = FilterResolver.ayky(elements);
    }

    public PairSource(fzi[] elements, ElementBase[] others)
    {
        this.first = new FilterResolver(elements);
        this.second = FilterResolver.aykz(others);
    }
}
