namespace App.Charting
{
    /// <summary>Which tune the views show: the current one, the comparison tune or their difference.</summary>
    public enum TuneViewMode
    {
        None,
        Current,
        Comparison,
        Compare = Comparison,
        ChartTunning = Comparison,
        Difference,
        VerbalTuning = Difference
    }
}
