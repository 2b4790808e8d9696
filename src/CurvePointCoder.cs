/// <summary>
/// A point of the 113-bit binary curve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class CurvePointCoder : FingerprintSource
{
    internal CurvePointCoder(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
