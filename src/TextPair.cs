/// <summary>
/// Wraps two strings, each in its own TextValue2, at construction.
/// </summary>
internal sealed class TextPair : AdapterBase
{
    private TextValue2 first;
    private TextValue2 second;

    public TextPair(string first, string second)
    {
        this.first = new TextValue2(first);
        this.second = new TextValue2(second);
    }
}
