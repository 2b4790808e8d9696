/// <summary>
/// A point of the EllipticCurve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class CurveInfo : FingerprintSource
{
    internal CurveInfo(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
