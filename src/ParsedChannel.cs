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

    /// <summary>
    /// A sample of the channel: the physical value read for it, at GetTimestamp milliseconds.
    /// </summary>
    public double Value { get; set; }

    private int timestamp;

    public int GetFrequency() => frequency;

    public int GetIndex() => index;

    public int GetTimestamp() => timestamp;

    public void SetTimestamp(int value) => timestamp = value;

    /// <summary>
    /// Bytes one value of the channel takes in a log.
    /// </summary>
    public int GetSize() => App.Charting.FrequencyLookup.GetNumberOfBytes(measurement.Format);
}
