/// <summary>
/// The axis description of a data series.
/// </summary>
public sealed class SeriesAxis : DescribedBase
{
}
