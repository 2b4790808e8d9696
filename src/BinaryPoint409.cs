/// <summary>
/// A point of the 409-bit binary curve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class BinaryPoint409 : FingerprintSource
{
    internal BinaryPoint409(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
