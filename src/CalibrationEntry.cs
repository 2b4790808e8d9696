/// <summary>
/// One calibration value (an instance) in an instance tree.
/// </summary>
public sealed class CalibrationEntry : ShortNamedSpec
{
}
