/// <summary>
/// Holds an optional integer parsed by NumberParser from the constructor text.
/// </summary>
internal struct OptionalCode(string text)
{
    private int? code = NumberParser.Parse(text);
}
