/// <summary>
/// A point of the BinaryCurveTwo (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class gfm : FingerprintSource
{
    internal gfm(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
