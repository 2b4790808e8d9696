/// <summary>
/// Holds a double reading exposed as Value, which can be read and written with no checks.
/// </summary>
internal sealed class Measurement2
{
    private string name;
    private double value;

    public double Value
    {
        get { return value; }
        set { this.value = value; }
    }
}
