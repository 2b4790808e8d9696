/*
 * A packet tagged Padding whose bytes are either read from a reader or drawn from a random source.
 */
using System;
using App.Charting;

internal sealed class PaddingPacket : AttributeBase
{
    private readonly byte[] data;

    internal PaddingPacket(PacketReader reader, bool newFormat) : base(PacketTag.Padding, newFormat)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071128576));
        }

        // The padding bytes are whatever ArrayGuard.ReadAll returns from the reader.
        data = ArrayGuard.ReadAll(reader);
    }

    public PaddingPacket(int length, KeyBuffer random) : base(PacketTag.Padding, true)
    {
        // The length must be at least 1 and the random source non-null; a generated packet always
        // uses the new format.
        if (length < 1)
        {
            throw new ArgumentOutOfRangeException(StringTable.Get(2071128639));
        }
        if (random == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071128618));
        }

        data = KeyBuffer.NextBytes(random, length);
    }
}
