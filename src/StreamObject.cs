/// <summary>
/// A packet whose body stays a stream for the reader.
/// </summary>
internal abstract class StreamObject : Cursor
{
    protected StreamObject(PacketReader reader, PacketTag tag)
        : base(reader, tag)
    {
    }
}
