/*
 * Holds the result of NumberParser.Parse on the given text. The field is nullable, so it can carry
 * a null result.
 */
namespace IxroTec.UI.Eldevo;

internal struct ParsedId
{
	private int? value;

	public ParsedId(string text)
    {
        value = NumberParser.Parse(text);
    }
}
