/// <summary>
/// How a calibration session is opened with the unit.
/// </summary>
public enum SessionMode
{
	Normal = 0,
	Calibration = 1,
	Programming = 2
}
