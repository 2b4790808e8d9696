/// <summary>
/// A point of the Sect113Curve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class Sect113Point : FingerprintSource
{
    internal Sect113Point(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
