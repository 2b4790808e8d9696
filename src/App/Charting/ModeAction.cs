namespace App.Charting
{
    /// <summary>
    /// The view buttons of a characteristic editor. The toolbar's toggles send the names after
    /// the editor's own: each is the editor's action of the same view (side by side is the
    /// horizontal split, stacked the vertical one, as in ChartDisplayStyle).
    /// </summary>
    public enum ModeAction
    {
        ShowTable,
        ShowGraph,
        ShowCurve,
        ShowHistogram,
        TableOnly,
        SplitHorizontal,
        SplitVertical,
        ToggleTable = ShowTable,
        ToggleGraph = ShowGraph,
        ToggleCurve = ShowCurve,
        ToggleHistogram = ShowHistogram,
        SingleView = TableOnly,
        SideBySide = SplitHorizontal,
        Stacked = SplitVertical
    }
}
