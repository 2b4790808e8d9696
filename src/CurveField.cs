/// <summary>
/// The finite field of a curve.
/// </summary>
internal abstract class CurveField
{
}
