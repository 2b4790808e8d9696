/// <summary>
/// What a histogram cell shows of the samples that fall in it. The histogram toggles' Tags
/// name the extremes Minimum and Maximum.
/// </summary>
public enum HistogramOperation
{
    Average,
    Min,
    Max,
    Count,
    Minimum = Min,
    Maximum = Max
}
