/*
 * Wraps the next packet from a PacketReader, which must be a LiteralDataPacket, and exposes that
 * packet's file name.
 */
using System;
using System.IO;

internal sealed class NamedFileReference : IItem
{
    public static readonly DateTime defaultTimestamp = TimeConstants.Epoch;

    private readonly LiteralDataPacket literalData;

    public NamedFileReference(PacketReader reader)
    {
        ConfigEntry entry = reader.ReadPacket();
        LiteralDataPacket packet = entry as LiteralDataPacket;
        // Any other packet type throws IOException naming what was read instead.
        if (packet == null)
        {
            throw new IOException(StringTable.Get(2071109146) + entry?.ToString());
        }

        literalData = packet;
    }

    public string FileName => literalData.FileName;
}
