/*
 * Keeps a text, a separator character and a position index; construction rejects null text and a
 * separator equal to a double quote or a backslash.
 */
using System;

internal sealed class EscapedStringReader
{
    private readonly string text;
    private readonly char separator;
    private int index;

    public EscapedStringReader(
        string text,
        char separator)
    {
        if (text == null)
            throw new ArgumentNullException(StringTable.Get(2071114965));
        if (separator == '"' || separator == '\\')
            throw new ArgumentException(StringTable.Get(2071114944), StringTable.Get(2071114983));

        this.text = text;
        this.separator = separator;
        this.index = text.Length < 1 ? 0 : -1;
    }
}
