/// <summary>
/// How a characteristic is shown: as a table, a graph, a curve or a histogram, or a table beside
/// (H, side by side) or above (V, stacked) one of the others. The toolbar names the same styles
/// by their second names.
/// </summary>
public enum ChartDisplayStyle
{
    Table,
    Graph2d,
    Curve,
    Histogram,
    TableAndGraph2dH,
    TableAndCurveH,
    TableAndHistogramH,
    TableAndGraph2dV,
    TableAndCurveV,
    TableAndHistogramV,
    Graph = Graph2d,
    TableGraphSideBySide = TableAndGraph2dH,
    TableCurveSideBySide = TableAndCurveH,
    TableHistogramSideBySide = TableAndHistogramH,
    TableGraphStacked = TableAndGraph2dV,
    TableCurveStacked = TableAndCurveV,
    TableHistogramStacked = TableAndHistogramV
}
