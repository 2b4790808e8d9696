/// <summary>
/// A point of the CurveContext (the curve keeps its point at infinity as one).
/// </summary>
internal sealed class adc : FingerprintSource
{
    internal adc(IFieldFactory curve, CurvePoint x, CurvePoint y)
        : base(curve, x, y)
    {
    }
}
