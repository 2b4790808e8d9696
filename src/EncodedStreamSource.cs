/*
 * Wraps the next packet from a PacketReader, which must be an EncodedDataPacket.
 */
using System.IO;

internal sealed class EncodedStreamSource : IItem
{
    private readonly EncodedDataPacket encodedData;

    internal EncodedStreamSource(PacketReader reader)
    {
        // Any other packet throws IOException; a null entry adds nothing after the message text.
        ConfigEntry entry = reader.ReadPacket();
        EncodedDataPacket packet = entry as EncodedDataPacket;
        if (packet == null)
        {
            throw new IOException(StringTable.Get(2071109146) + entry?.ToString());
        }

        encodedData = packet;
    }
}
