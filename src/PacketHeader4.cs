/*
 * Parses an image-attribute subpacket body: a header length read by Pbkdf2.ReadUInt16 at offset 0,
 * a version at byte 2 and flags at byte 3, with every byte after the header kept as data.
 */
using System;

internal sealed class PacketHeader4 : TokenKey
{
    private readonly int headerLength;
    private readonly int version;
    private readonly int flags;
    private readonly byte[] data;

    public PacketHeader4(bool critical, byte[] bytes)
        // The type is the package's image-attribute subpacket tag (TokenKind is an unrelated class).
        : base((int)Org.BouncyCastle.Bcpg.UserAttributeSubpacketTag.ImageAttribute, critical, bytes)
    {
        if (bytes == null)
            throw new ArgumentNullException(StringTable.Get(2071106390));
        if (bytes.Length < 4)
            throw new ArgumentException(StringTable.Get(2071106381), StringTable.Get(2071106414));

        headerLength = Pbkdf2.ReadUInt16(bytes, 0);
        version = bytes[2];
        flags = bytes[3];

        // headerLength counts from the start of bytes: a 20-byte body declaring 16 leaves 4 data
        // bytes, while a body declaring 24 throws.
        if (bytes.Length < headerLength)
        {
            throw new ArgumentException(
                StringTable.Get(2071106405) + bytes.Length + StringTable.Get(2071106312) + headerLength);
        }

        data = ArrayHelper.CopyOfRange(bytes, headerLength, bytes.Length);
    }

    public int Version => version;
}
