namespace App.Charting
{
    /// <summary>The view buttons of a characteristic editor.</summary>
    public enum ModeAction
    {
        ShowTable,
        ShowGraph,
        ShowCurve,
        ShowHistogram,
        ToggleTable,
        ToggleGraph,
        ToggleCurve,
        ToggleHistogram,
        TableOnly,
        SingleView,
        SplitHorizontal,
        SplitVertical,
        SideBySide,
        Stacked
    }
}
