/// <summary>
/// An IConverter that keeps the CurvePoint given at construction.
/// </summary>
internal sealed class SourceWrapper3 : IConverter
{
    protected readonly CurvePoint source;

    public SourceWrapper3(CurvePoint source)
    {
        this.source = source;
    }
}
