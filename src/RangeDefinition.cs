using System.Windows.Media;

/// <summary>
/// A range begins at startValue. Both properties can still be set after construction.
/// </summary>
public sealed class RangeDefinition
{
    public RangeDefinition(double startValue, Color color)
    {
        this.startValue = startValue;
        this.color = color;
    }

    public double startValue { get; set; }

    public Color color { get; set; }
}
