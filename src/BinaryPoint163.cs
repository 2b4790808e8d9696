/// <summary>
/// A point of the 163-bit binary curve (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class BinaryPoint163 : FingerprintSource
{
    internal BinaryPoint163(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
