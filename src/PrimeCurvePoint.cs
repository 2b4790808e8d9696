/// <summary>
/// A point of the PrimeCurve2 (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class PrimeCurvePoint : FingerprintSource
{
    internal PrimeCurvePoint(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
