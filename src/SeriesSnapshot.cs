using System.Collections.Generic;

/// <summary>
/// What the views draw at one moment: the chunks in view (aywy), the sample at the cursor (aywz),
/// the view's start time (ayxa) and its zoom level (ayxc).
/// </summary>
public sealed class SeriesSnapshot
{
    public List<CalibrationData> aywy;

    public SignalData aywz;

    public double ayxa;

    public int ayxc;
}
