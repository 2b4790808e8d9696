namespace App.Charting;

/// <summary>
/// One shape of the live price chart, computed off the UI thread and drawn on it: a marker at
/// its place on the time axis, labelled with its value, whose band runs to the next marker.
/// </summary>
public sealed class LogSession
{
    public LogSession(double x, double width, double height, int value)
    {
        X = x;
        Width = width;
        Height = height;
        Value = value;
    }

    /// <summary>
    /// Where the marker sits, in pixels from the left edge of the plot.
    /// </summary>
    public double X { get; }

    /// <summary>
    /// How far the marker's band runs to the right: to the next marker, or to the plot's edge.
    /// </summary>
    public double Width { get; }

    public double Height { get; }

    public int Value { get; }

    public string Label => Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
}
