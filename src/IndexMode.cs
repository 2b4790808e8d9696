/// <summary>
/// The ASAP2 INDEX_MODE of a table's values in memory.
/// </summary>
public enum IndexMode
{
	COLUMN_DIR = 0,
	ROW_DIR = 1,
	ALTERNATE_WITH_X = 2,
	ALTERNATE_WITH_Y = 3,
	ALTERNATE_CURVES = 4
}
