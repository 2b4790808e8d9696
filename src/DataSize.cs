/// <summary>
/// The ASAP2 DataSize of a record layout entry.
/// </summary>
public enum DataSize
{
	BYTE = 0,
	WORD = 1,
	LONG = 2
}
