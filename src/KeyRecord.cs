/*
 * Gives a class of eleven private fields (GUIDs, timestamps, a count and strings) record-style
 * value semantics. Equals compares every field plus an EqualityContract type check. GetHashCode
 * mixes the same fields in the same order. The == and != operators go through Equals after a
 * reference and null shortcut. A copy constructor duplicates every field, and ToString prints only
 * decoded text and braces because PrintMembers reports no members.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Text;

internal sealed partial class KeyRecord : IEquatable<KeyRecord?>
{
    private readonly Guid firstId;
    private readonly Guid secondId;
    private readonly Guid? thirdId;
    private readonly Guid? fourthId;
    private readonly string? text;
    private readonly Guid? fifthId;
    private readonly DateTimeOffset created;
    private readonly DateTimeOffset? updated;
    private readonly long? count;
    private readonly string? note;
    private readonly string? detail;

    /// <summary>
    /// Copies all eleven fields by assignment. Strings are shared by reference; since strings are
    /// immutable, the copy still behaves independently.
    /// </summary>
    protected KeyRecord(KeyRecord original)
    {
        firstId = original.firstId;
        secondId = original.secondId;
        thirdId = original.thirdId;
        fourthId = original.fourthId;
        text = original.text;
        fifthId = original.fifthId;
        created = original.created;
        updated = original.updated;
        count = original.count;
        note = original.note;
        detail = original.detail;
    }

    /// <summary>
    /// Equals compares this value, so two instances are equal only when both report the same type.
    /// It is always KeyRecord here, and it is also the first term of the hash.
    /// </summary>
    private Type EqualityContract => typeof(KeyRecord);

    /// <summary>
    /// Prints the record's public members; it has none, so nothing is printed.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        return false;
    }

    /// <summary>
    /// PrintMembers returns false, so no space is added. The result is the first decoded piece, the
    /// second decoded piece, then a closing brace.
    /// </summary>
    public override string ToString()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder(StringTable.Decode(2071182354));
        builder.Append(StringTable.Decode(2071183339));
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    public static bool operator !=(KeyRecord? left, KeyRecord? right)
    {
        return !(left == right);
    }

    /// <summary>
    /// The same reference, including two nulls, is equal. A null left with a non-null right is
    /// unequal. Otherwise Equals decides, and it returns false for a null right.
    /// </summary>
    public static bool operator ==(KeyRecord? left, KeyRecord? right)
    {
        if ((object?)left == right)
        {
            return true;
        }

        if ((object?)left == null)
        {
            return false;
        }

        return left.Equals(right);
    }

    /// <summary>
    /// Starts from the EqualityContract hash. For each field in declaration order, it multiplies by
    /// -1521134295 and adds that field's hash. Arithmetic wraps on overflow in the default
    /// unchecked context, and null fields hash as 0 through EqualityComparer.
    /// </summary>
    public override int GetHashCode()
    {
        return ((((((((((EqualityComparer<Type>.Default.GetHashCode(EqualityContract) * -1521134295 + EqualityComparer<Guid>.Default.GetHashCode(firstId)) * -1521134295 + EqualityComparer<Guid>.Default.GetHashCode(secondId)) * -1521134295 + EqualityComparer<Guid?>.Default.GetHashCode(thirdId)) * -1521134295 + EqualityComparer<Guid?>.Default.GetHashCode(fourthId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(text)) * -1521134295 + EqualityComparer<Guid?>.Default.GetHashCode(fifthId)) * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(created)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(updated)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(count)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(note)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(detail);
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as KeyRecord);
    }

    /// <summary>
    /// Short-circuits in field order and stops at the first mismatch, with detail checked last. A
    /// new field must be added here, in GetHashCode and in the copy constructor together, or equal
    /// objects could hash differently.
    /// </summary>
    public bool Equals(KeyRecord? other)
    {
        if ((object)this == other)
        {
            return true;
        }

        if ((object?)other == null)
        {
            return false;
        }

        if (EqualityContract == other.EqualityContract && EqualityComparer<Guid>.Default.Equals(firstId, other.firstId) && EqualityComparer<Guid>.Default.Equals(secondId, other.secondId) && EqualityComparer<Guid?>.Default.Equals(thirdId, other.thirdId) && EqualityComparer<Guid?>.Default.Equals(fourthId, other.fourthId) && EqualityComparer<string?>.Default.Equals(text, other.text) && EqualityComparer<Guid?>.Default.Equals(fifthId, other.fifthId) && EqualityComparer<DateTimeOffset>.Default.Equals(created, other.created) && EqualityComparer<DateTimeOffset?>.Default.Equals(updated, other.updated) && EqualityComparer<long?>.Default.Equals(count, other.count) && EqualityComparer<string?>.Default.Equals(note, other.note))
        {
            return EqualityComparer<string?>.Default.Equals(detail, other.detail);
        }

        return false;
    }
}
