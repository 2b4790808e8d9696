/// <summary>
/// Builds first by wrapping the source, cast to AdapterBase, in a FilterResolver. The constructor
/// sets only first.
/// </summary>
internal sealed class PairedSource : AdapterBase
{
    private readonly BaseWrapper2 first;

    private readonly BaseWrapper2 second;

    public PairedSource(ContentSource source)
    {
        first = new FilterResolver((AdapterBase)source);
    }
}
