/*
 * Holds a padding packet, either read as the next packet from a PacketReader or built with a given
 * length.
 */
using System;
using System.IO;

internal sealed class PaddingPacketReader : IItem
{
    private readonly PaddingPacket paddingPacket;

    public PaddingPacketReader(PacketReader reader)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071108585));
        }

        ConfigEntry entry = reader.ReadPacket();
        PaddingPacket packet = entry as PaddingPacket;
        // A packet of another type throws IOException; a null reader is refused before anything is
        // read.
        if (packet == null)
        {
            throw new IOException(string.Concat(StringTable.Get(2071109146), entry?.ToString()));
        }

        paddingPacket = packet;
    }

    public PaddingPacketReader(int length, KeyBuffer random)
    {
        // The random source goes through RandomFactory.GetOrCreate first; PaddingPacket itself
        // checks the length.
        paddingPacket = new PaddingPacket(length, RandomFactory.GetOrCreate(random));
    }
}
