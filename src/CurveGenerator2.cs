/// <summary>
/// A point of the 163-bit Koblitz curve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class CurveGenerator2 : FingerprintSource
{
    internal CurveGenerator2(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
