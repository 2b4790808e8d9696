namespace IxroTec.Models.EcuLogging;

/// <summary>
/// A measurement of the stand-alone logging configuration and the rate (per second) it is logged
/// at.
/// </summary>
public sealed class MeasurementAndFrequency
{
    public MeasurementAndFrequency()
    {
    }

    public MeasurementAndFrequency(string displayName, int frequency, string parameterName, int size)
    {
        DisplayName = displayName;
        Frequency = frequency;
        ParameterName = parameterName;
        Size = size;
    }

    public string DisplayName { get; set; }

    public int Frequency { get; set; }

    public string ParameterName { get; set; }

    /// <summary>
    /// Bytes of one sample.
    /// </summary>
    public int Size { get; set; }
}
