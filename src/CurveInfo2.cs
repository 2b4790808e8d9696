/// <summary>
/// Curve data held by a protocol handler.
/// </summary>
internal sealed class CurveInfo2
{
}
