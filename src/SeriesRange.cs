/// <summary>
/// The value range of a data series.
/// </summary>
public sealed class SeriesRange : DescribedBase
{
}
