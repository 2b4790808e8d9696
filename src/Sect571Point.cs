/// <summary>
/// A point of the 571-bit binary curve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class Sect571Point : FingerprintSource
{
    internal Sect571Point(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
