/*
 * Stores chart layout settings: selection, axis units and decimals, histogram options, 3D viewer
 * angles and camera position, splitter positions and display mode.
 */
using System.Windows.Media.Media3D;

public sealed class LayoutParameterConfig3 : LayoutParameter
{
    public LayoutParameterConfig3()
    {
    }

    public bool IsSelected { get; set; }

    public string PrimaryAxisUnit { get; set; }

    public int PrimaryAxisDecimals { get; set; }

    public string SecondaryAxisUnit { get; set; }

    public int SecondaryAxisDecimals { get; set; }

    public string HistogramMeasurement { get; set; }

    public string HistogramUnit { get; set; }

    public HistogramOperation HistogramOperationType { get; set; }

    public bool HistogramShowZoomDataOnly { get; set; }

    public int HistogramDecimals { get; set; }

    /// <summary>
    /// The viewer angles and camera position are nullable, so each can be left unset.
    /// </summary>
    public double? GraphViewerHorizontalAngle { get; set; }

    public double? GraphViewerVerticalAngle { get; set; }

    public Point3D? GraphViewerCameraPosition { get; set; }

    /// <summary>
    /// Both split positions start at 0.5 unless set.
    /// </summary>
    public double HorizontalSplitPosition { get; set; } = 0.5;

    public double VerticalSplitPosition { get; set; } = 0.5;

    public ChartDisplayStyle DisplayMode { get; set; }
}
