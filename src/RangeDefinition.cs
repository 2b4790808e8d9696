using System.Collections.Generic;
using System.Linq;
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

    /// <summary>
    /// Orders the ranges by where they start and gives each range that has no colour yet one
    /// from green through yellow to red, by where it starts between the limits.
    /// </summary>
    public static void DetermineColorOfRangeDefinitions(List<RangeDefinition> ranges, double min, double max)
    {
        if (ranges == null)
            return;
        ranges.Sort((a, b) => a.startValue.CompareTo(b.startValue));
        foreach (RangeDefinition range in ranges.Where(range => range.color.A == 0))
        {
            double share = max > min ? System.Math.Clamp((range.startValue - min) / (max - min), 0, 1) : 0;
            range.color = share < 0.5
                ? Color.FromRgb((byte)(510 * share), 200, 0)
                : Color.FromRgb(255, (byte)(200 * (2 - 2 * share)), 0);
        }
    }

    /// <summary>
    /// The ranges in order of where they start, each start kept between the limits, and a first
    /// range from the minimum when none starts there, so every value falls in a range.
    /// </summary>
    public static List<RangeDefinition> NormalizeRanges(List<RangeDefinition> ranges, double min, double max)
    {
        List<RangeDefinition> normalized = (ranges ?? new List<RangeDefinition>())
            .Select(range => new RangeDefinition(System.Math.Clamp(range.startValue, min, System.Math.Max(min, max)), range.color))
            .OrderBy(range => range.startValue)
            .ToList();
        if (normalized.Count == 0 || normalized[0].startValue > min)
            normalized.Insert(0, new RangeDefinition(min, normalized.Count == 0 ? Colors.LimeGreen : normalized[0].color));
        return normalized;
    }
}
