/// <summary>
/// A point of the PrimeCurve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class hqk : FingerprintSource
{
    internal hqk(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
