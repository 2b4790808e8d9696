/// <summary>
/// A calibration parameter of a software component.
/// </summary>
public sealed class CalibrationParameter : ShortNamedSpec
{
}
