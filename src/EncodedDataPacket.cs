/// <summary>
/// A compressed-data packet: the compression algorithm, then the compressed body as a stream.
/// </summary>
internal sealed class EncodedDataPacket : Cursor
{
    private readonly int algorithm;

    internal EncodedDataPacket(PacketReader reader, bool newFormat)
        : base(reader, PacketTag.CompressedData, newFormat)
    {
        algorithm = reader.ReadByte();
    }

    internal int GetAlgorithm()
    {
        return algorithm;
    }
}
