/// <summary>
/// Base of SequenceNumberSource: the parent node, the start and the target node it is built with.
/// </summary>
internal abstract class SequenceBase2
{
    protected readonly DataNode2 parent;

    protected readonly long start;

    protected readonly DataNode2 target;

    protected SequenceBase2(DataNode2 parent, long start, DataNode2 target)
    {
        this.parent = parent;
        this.start = start;
        this.target = target;
    }
}
