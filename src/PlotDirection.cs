/// <summary>
/// The ASAP2 IndexOrder of axis points: rising or falling addresses.
/// </summary>
public enum PlotDirection
{
	INDEX_INCR = 0,
	INDEX_DECR = 1
}
