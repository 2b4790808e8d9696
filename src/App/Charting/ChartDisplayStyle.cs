namespace App.Charting
{
    /// <summary>
    /// How a characteristic editor shows its table: alone, as a graph, curve or histogram, or
    /// the table beside (H) or above (V) one of them.
    /// </summary>
    public enum ChartDisplayStyle
    {
        Table,
        Graph2d,
        Graph = Graph2d,
        Curve,
        Histogram,
        TableAndCurveH,
        TableCurveSideBySide = TableAndCurveH,
        TableAndGraph2dH,
        TableGraphSideBySide = TableAndGraph2dH,
        TableAndHistogramH,
        TableHistogramSideBySide = TableAndHistogramH,
        TableAndCurveV,
        TableCurveStacked = TableAndCurveV,
        TableAndGraph2dV,
        TableGraphStacked = TableAndGraph2dV,
        TableAndHistogramV,
        TableHistogramStacked = TableAndHistogramV
    }
}
