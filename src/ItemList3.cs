/// <summary>
/// A list of sample readings tagged with a kind, a start, a length and flags.
/// </summary>
public sealed class ItemList3 : System.Collections.Generic.List<SampleReading>
{
    internal byte kind;
    internal int start;
    internal int length;
    internal ushort flags;
    internal ItemList3(byte kind, int start, int length)
    {
        this.kind = kind; this.start = start; this.length = length;
    }
}
