/// <summary>
/// Stores a string as a TextValue2 with the flag true, and both ints as NumberWrapper values made
/// by zvd.
/// </summary>
internal sealed class RangeSpec : AdapterBase
{
    private readonly TextValue2 text;

    private readonly NumberWrapper start;

    private readonly NumberWrapper end;

    public RangeSpec(string text, int start, int end)
    {
        this.text = new TextValue2(text, true);
        this.start = NumberWrapper.zvd(start);
        this.end = NumberWrapper.zvd(end);
    }
}
