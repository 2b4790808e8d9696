/// <summary>
/// A channel of a log read from the unit: its measurement, its rate and its position.
/// </summary>
public sealed class ParsedChannel
{
    private readonly MeasurementInfo measurement;

    private readonly int frequency;

    private readonly int index;

    public ParsedChannel(MeasurementInfo measurement, int frequency, int index)
    {
        this.measurement = measurement;
        this.frequency = frequency;
        this.index = index;
    }

    public MeasurementInfo GetMeasurement()
    {
        return this.measurement;
    }
}
