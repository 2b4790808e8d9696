/// <summary>
/// The ASAP2 addressing type (AddrType) of a record layout entry: the value itself, or a
/// pointer of a given width to it.
/// </summary>
public enum Measure2
{
	DIRECT = 0,
	PBYTE = 1,
	PWORD = 2,
	PLONG = 3
}
