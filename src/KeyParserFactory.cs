using System.Collections.Generic;

/// <summary>
/// A DER SET: its elements kept in the order of their encodings.
/// </summary>
internal sealed class KeyParserFactory : KeyParser
{
    private KeyParserFactory(NameCollection elements)
        : base(elements, true)
    {
    }

    public static KeyParserFactory Create(NameCollection elements)
    {
        return new KeyParserFactory(elements);
    }

    public static KeyParserFactory Create<T>(IEnumerable<T> elements) where T : AdapterBase
    {
        return new KeyParserFactory(NameCollection.FromEnumerable(elements));
    }
}
