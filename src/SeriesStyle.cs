/// <summary>
/// How the values of a data series are laid out: one value each, or value pairs.
/// </summary>
public enum SeriesStyle
{
	Values = 0,
	Pairs = 1
}
