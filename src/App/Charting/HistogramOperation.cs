namespace App.Charting
{
    /// <summary>What a histogram cell shows of the samples that fall into it.</summary>
    public enum HistogramOperation
    {
        Average,
        Min,
        Max,
        Count
    }
}
