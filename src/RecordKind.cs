/// <summary>
/// The program type of an ASAP2 memory segment.
/// </summary>
public enum RecordKind
{
	CODE = 0,
	DATA = 1,
	OFFLINE_DATA = 2,
	VARIABLES = 3,
	SERAM = 4,
	RESERVED = 5,
	CALIBRATION_VARIABLES = 6,
	EXCLUDE_FROM_FLASH = 7
}
