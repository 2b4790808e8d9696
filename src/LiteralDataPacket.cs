/// <summary>
/// Reads, in order, a format octet, a one-octet name length with that many name bytes, and a 32-bit
/// time multiplied by 1000 in long arithmetic; FileName decodes the name bytes on every call.
/// </summary>
internal sealed class LiteralDataPacket : Cursor
{
    private readonly int format;
    private readonly byte[] fileName;
    private readonly long modificationTime;

    internal LiteralDataPacket(PacketReader reader, bool newFormat)
        : base(reader, PacketTag.LiteralData, newFormat)
    {
        format = reader.ReadOctet();
        int length = reader.ReadOctet();
        fileName = new byte[length];
        reader.ReadFully(fileName);
        modificationTime = StreamHelper.ReadUInt32(reader) * 1000L;
    }

    public string FileName => Transcoder.Decode(fileName);
}
