/// <summary>
/// A characteristic's value in a tune (a number, a curve or a map) with the breakpoints and names
/// of its axes.
/// </summary>
public class CharacteristicBase
{
    public CharacteristicBase(object value, double[][] axes, string[] axisNames)
    {
        this.Value = value;
        this.axes = axes ?? new double[0][];
        this.axisNames = axisNames ?? new string[0];
    }

    public object Value { get; set; }

    private readonly double[][] axes;

    private readonly string[] axisNames;

    public double[][] GetAxes()
    {
        return this.axes;
    }

    public string[] GetAxisNames()
    {
        return this.axisNames;
    }
}
