/// <summary>
/// A point of the 193-bit binary curve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class Sect193Point : FingerprintSource
{
    internal Sect193Point(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
