using System.Windows.Media;

/// <summary>
/// A range begins at startValue. Both properties can still be set after construction.
/// </summary>
public sealed class RangeDefinition
{
    [System.Text.Json.Serialization.JsonConstructor]
    public RangeDefinition(double startValue, Color color)
    {
        this.startValue = startValue;
        this.color = color;
    }

    public RangeDefinition(Color color, double startValue)
        : this(startValue, color)
    {
    }

    public double startValue { get; set; }

    public Color color { get; set; }
}
