/// <summary>
/// What a histogram cell shows of the samples that fall in it.
/// </summary>
public enum HistogramOperation
{
    Average,
    Min,
    Max,
    Count
}
