/// <summary>
/// Adds a Min and a Max to a view node; nothing here keeps Min at or below Max.
/// </summary>
public sealed class RangeNode : ViewNode
{
    public double Min { get; set; }

    public double Max { get; set; }
}
