/// <summary>
/// A measurement of the ECU that can be logged.
/// </summary>
public class MeasurementInfo
{
    public MeasurementInfo(string name)
    {
        this.Name = name;
    }

    public string Name { get; }
}
