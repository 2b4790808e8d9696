/*
 * Sorts a text into a kind by where its '@' falls or whether it matches a fixed pattern, and keeps
 * the part after any prefix as the remainder. The text and an offset are passed to
 * ArgumentGuard.CheckFrom. Equality and hashing use only the original text, never the kind or
 * remainder.
 */
using System;

internal readonly struct ItemSpecifier : IEquatable<ItemSpecifier>, INameKey
{
    private readonly SpecifierKind kind;
    private readonly string value;
    private readonly string remainder;

    private ItemSpecifier(string text, bool allowEmpty)
    {
        int atIndex = text.IndexOf('@');
        value = text;
        if (atIndex > 0)
        {
            kind = SpecifierKind.Address;
            remainder = text.Substring(atIndex + 1);
        }
        else if (InvariantStringOrder.IsMatch(text, StringTable.Get(2071175793)))
        {
            kind = SpecifierKind.Wildcard;
            remainder = text;
        }
        else if (atIndex < 0)
        {
            kind = SpecifierKind.Plain;
            remainder = text;
        }
        else
        {
            kind = SpecifierKind.Domain;
            remainder = text.Substring(1);
        }

        // For the other kinds the offset is the prefix length: "a@b" gives 3 - 1 = 2, "@b" gives 1
        // and a plain text 0. Wildcard uses 1 when allowEmpty is set, else 0.
        int offset = kind == SpecifierKind.Wildcard ? (allowEmpty ? 1 : 0) : text.Length - remainder.Length;
        ArgumentGuard.CheckFrom(text, offset, StringTable.Get(2071013150));
    }

    public bool Equals(ItemSpecifier other)
    {
        return InvariantStringOrder.AreEqual(value, other.value);
    }

    public override bool Equals(object obj)
    {
        if (obj is ItemSpecifier other)
        {
            return Equals(other);
        }
        return false;
    }

    /// <summary>
    /// A default struct has a null value, which hashes to 0; any other value hashes ignoring case.
    /// </summary>
    public override int GetHashCode()
    {
        if (value == null)
        {
            return 0;
        }
        return StringComparer.OrdinalIgnoreCase.GetHashCode(value);
    }

    public override string ToString()
    {
        return value;
    }
}
