using System.Collections.Generic;

/// <summary>
/// One chunk of a log at one zoom level: its samples (aivf), its start time (aivj) and the span of
/// the zoom level it belongs to (aivk), all in seconds.
/// </summary>
public sealed class CalibrationData
{
    public List<SignalData> aivf = new List<SignalData>();

    public double aivj;

    public double aivk;

    public CalibrationData(double start, double span)
    {
        this.aivj = start;
        this.aivk = span;
    }
}
