/// <summary>
/// A point of the 283-bit binary curve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class CurveConfig : FingerprintSource
{
    internal CurveConfig(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
