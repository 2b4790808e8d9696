/*
 * Wraps a tagged entry with an optional name resolver and renders both as text. The constructor
 * only accepts an entry with tag number 6 and a non-empty name. ToString writes the entry's name,
 * then either a fixed text when there are no resolver names, or the names in brackets, joined by a
 * separator.
 */
using System;
using System.Text;

internal sealed partial class AttributeChain : AdapterBase
{
    private readonly NameResolver resolver;
    private readonly FilterFactory entry;

    public AttributeChain(NameResolver resolver, FilterFactory entry)
    {
        // Null, any other tag, or an empty name raises ArgumentException. A name that is not
        // IStringValue fails the cast instead.
        if (entry == null || entry.GetTagNumber() != 6 || ((IStringValue)entry.Name).GetString().Equals(string.Empty))
        {
            throw new ArgumentException(StringTable.Get(2071111271));
        }
        this.resolver = resolver;
        this.entry = entry;
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder(StringTable.Get(2071111636) + GetKindName() + StringTable.Get(2071111617));
        if (resolver == null || resolver.Count() == 0)
        {
            builder.Append(StringTable.Get(2071111665));
        }
        else
        {
            string[] names = GetEntryNames();
            builder.Append('[').Append(names[0]);
            for (int i = 1; i < names.Length; i++)
            {
                builder.Append(StringTable.Get(2071176151)).Append(names[i]);
            }
            builder.Append(']');
        }
        return builder.ToString();
    }

    /// <summary>
    /// The text of the entry's name.
    /// </summary>
    private string GetKindName()
    {
        return ((IStringValue)entry.Name).GetString();
    }

    /// <summary>
    /// The resolver's names as text, in order.
    /// </summary>
    private string[] GetEntryNames()
    {
        // Names that are not text fall back to their ToString.
        return Array.ConvertAll(resolver.GetNames(), name => name.Name is IStringValue text ? text.GetString() : name.Name.ToString());
    }
}
