/// <summary>
/// Wraps a BaseWrapper2 sequence that is either given directly or built from a Node2 array by
/// FilterResolver.FromElements.
/// </summary>
internal sealed class SequenceWrapper : AdapterBase
{
    private readonly BaseWrapper2 sequence;

    private SequenceWrapper(BaseWrapper2 sequence)
    {
        this.sequence = sequence;
    }

    public SequenceWrapper(Node2[] items)
    {
        sequence = FilterResolver.FromElements(items);
    }
}
