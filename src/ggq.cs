/// <summary>
/// A point of the BinaryCurveOne (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class ggq : FingerprintSource
{
    internal ggq(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
