/// <summary>
/// Stores the CurvePoint it is given, with no null check.
/// </summary>
internal sealed class ContextHolder3 : IConverter
{
    protected readonly CurvePoint point;

    public ContextHolder3(CurvePoint point)
    {
        this.point = point;
    }
}
