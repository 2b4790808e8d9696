/// <summary>
/// A point of the binary curve of given parameters (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class CurvePointFactory : FingerprintSource
{
    internal CurvePointFactory(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
