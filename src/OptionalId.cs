/// <summary>
/// An optional integer id parsed from text. It can be empty after parsing.
/// </summary>
internal struct OptionalId
{
    private int? value;
    public OptionalId(string text)
    {
        value = NumberParser.Parse(text);
    }
}
