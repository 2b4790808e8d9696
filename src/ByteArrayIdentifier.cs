/*
 * A user-ID packet holding raw bytes that are read from a packet reader, decoded from a string or
 * taken from an array. Equality and hashing both go by those bytes alone.
 */
#pragma warning disable


internal sealed class ByteArrayIdentifier
    : AttributeBase, UserIdPacket
{
    private readonly byte[] contents;

    public ByteArrayIdentifier(PacketReader value, bool includeNullParameters) : base(PacketTag.UserId, includeNullParameters)
    {
        // Only the reader constructor passes includeNullParameters through to the base.
        this.contents = value.ReadBytes();
    }

    public ByteArrayIdentifier(string str) : base(PacketTag.UserId)
    {
        this.contents = TextDecoder.Decode(str);
    }

    public ByteArrayIdentifier(byte[] bs) : base(PacketTag.UserId)
    {
        this.contents = ArrayHelper.Clone(bs);
    }

    public override bool Equals(object obj)
    {
        if (obj is ByteArrayIdentifier other)
        {
            return ArrayHelper.AreEqual(this.contents, other.contents);
        }

        return false;
    }

    /// <summary>
    /// The hash comes from the same bytes that Equals compares, so equal instances hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        return ArrayHelper.ComputeHashCode(this.contents);
    }
}
