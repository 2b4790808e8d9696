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

    /// <summary>
    /// Whether the reading still fits: the widths of the readings in the list plus its own stay
    /// within the list's length in bytes.
    /// </summary>
    internal bool CanAdd(SampleReading reading)
    {
        int used = 0;
        foreach (SampleReading item in this)
        {
            used += item.Width;
        }
        return used + reading.Width <= length;
    }

    internal bool aipp(SampleReading reading) => CanAdd(reading);

    internal void bmlb(SampleReading reading) => Add(reading);
}
