/// <summary>
/// A point of the 131-bit binary curve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class Sect131Point : FingerprintSource
{
    internal Sect131Point(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
