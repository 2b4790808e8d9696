using System.Globalization;

/// <summary>
/// Parses an optional integer: null for missing or malformed text.
/// </summary>
internal static class NumberParser
{
    public static int? Parse(string text)
    {
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
        {
            return value;
        }
        return null;
    }
}
