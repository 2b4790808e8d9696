/// <summary>
/// A point of the 233-bit Koblitz curve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class CurveGenerator : FingerprintSource
{
    internal CurveGenerator(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
