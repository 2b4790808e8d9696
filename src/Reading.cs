/// <summary>
/// Holds a name and a double exposed through a plain read-write Value property.
/// </summary>
internal sealed class Reading
{
    private string name;

    private double currentValue;

    public double Value
    {
        get
        {
            return currentValue;
        }
        set
        {
            currentValue = value;
        }
    }
}
