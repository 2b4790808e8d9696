/// <summary>
/// The compilation unit that a debugging information entry belongs to.
/// </summary>
internal sealed class NodeOwner
{
    internal NodeOwner(PacketHeader3 unit)
    {
        Unit = unit;
    }

    public PacketHeader3 Unit { get; }
}
