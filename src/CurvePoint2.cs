/// <summary>
/// A point of the EcCurve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class CurvePoint2 : FingerprintSource
{
    internal CurvePoint2(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
