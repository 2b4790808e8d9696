/// <summary>
/// A point of the 283-bit Koblitz curve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class InfinityPoint : FingerprintSource
{
    internal InfinityPoint(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
