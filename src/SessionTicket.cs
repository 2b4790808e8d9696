#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed partial class SessionTicket : IEquatable<SessionTicket>
{
    protected SessionTicket(SessionTicket other)
    {
        this.offset = other.offset;
        this.data = other.data;
        this.version = other.version;
        this.sequence = other.sequence;
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder(StringTable.vqk(2071182354));
        stringBuilder.Append(StringTable.vqk(2071183339));
        if (this.__n26b25e53fedcc624bae15e9c(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    public static bool operator !=(SessionTicket left, SessionTicket right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Two nulls compare equal through ReferenceEquals, and a null left side against a non-null
    /// right side is unequal.
    /// </summary>
    public static bool operator ==(SessionTicket left, SessionTicket right)
    {
        if (ReferenceEquals(left, right))
        {
            return true;
        }

        if (!(left is null))
        {
            return left.Equals(right);
        }

        return false;
    }

    /// <summary>
    /// Combines the same fields that Equals compares, so equal tickets hash alike. The byte[] data
    /// field uses reference equality and reference hashing, not content.
    /// </summary>
    public override int GetHashCode()
    {
        return ((((EqualityComparer<Type>.Default.GetHashCode(this.bipy) * -1521134295 +
                   EqualityComparer<long?>.Default.GetHashCode(this.offset)) *
                  -1521134295 + EqualityComparer<byte[]>.Default.GetHashCode(this.data)) *
                 -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.version)) *
                -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.sequence));
    }

    public override bool Equals(object obj)
    {
        return this.Equals(obj as SessionTicket);
    }

    public bool Equals(SessionTicket other)
    {
        return ReferenceEquals(this, other) || (!(other is null) &&
                                                this.bipy == other.bipy &&
                                                EqualityComparer<long?>.Default.Equals(this.offset, other.offset) &&
                                                EqualityComparer<byte[]>.Default.Equals(this.data, other.data) &&
                                                EqualityComparer<string>.Default.Equals(this.version, other.version) &&
                                                EqualityComparer<string>.Default.Equals(this.sequence, other.sequence));
    }

    private readonly long? offset;

    private readonly byte[] data;

    private readonly string version;

    private readonly string sequence;

    /// <summary>
    /// The record's equality contract: only tickets of this exact type compare equal.
    /// </summary>
    private Type bipy => typeof(SessionTicket);

    /// <summary>
    /// Appends each field as "name = value", separated by commas; true when something was
    /// appended.
    /// </summary>
    private bool __n26b25e53fedcc624bae15e9c(StringBuilder builder)
    {
        builder.Append("offset = ").Append(offset?.ToString());
        builder.Append(", data = ").Append(data?.ToString());
        builder.Append(", version = ").Append(version);
        builder.Append(", sequence = ").Append(sequence);
        return true;
    }
}
