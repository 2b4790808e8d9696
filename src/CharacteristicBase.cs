using System.Text.Json.Serialization;

/// <summary>
/// A characteristic's value in a tune: a double for a single value, double[] for a curve,
/// double[,] (first index on the first axis) for a map, with the breakpoints of its axes.
/// </summary>
public class CharacteristicBase
{
    private double[][] axes = new double[0][];

    public CharacteristicBase()
    {
    }

    public CharacteristicBase(object value, double[][] axes, string[] axisNames)
    {
        Value = value;
        SetAxes(axes);
        AxisNames = axisNames ?? new string[0];
    }

    public string Name { get; set; }

    public string Unit { get; set; }

    /// <summary>
    /// The names of the axes (none for a value, one for a curve, two for a map).
    /// </summary>
    public string[] AxisNames { get; set; } = new string[0];

    [JsonIgnore]
    public object Value { get; set; }

    public double[][] GetAxes()
    {
        return axes;
    }

    public void SetAxes(double[][] axes)
    {
        this.axes = axes ?? new double[0][];
    }

    public string[] GetAxisNames()
    {
        return AxisNames;
    }

    /// <summary>
    /// The definition (place in memory, conversion, limits) the value belongs to.
    /// </summary>
    public Characteristic2 GetDefinition()
    {
        return this as Characteristic2;
    }
}
