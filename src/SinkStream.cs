using System.Collections.Generic;

internal sealed class SinkStream : StreamBase
{
    private readonly ByteSegment3 segment;
    public SinkStream()
    {
        segment = new ByteSegment3();
    }
    public override void Write(byte[] buffer, int offset, int count)
    {
        ArrayGuard.CheckRange(buffer, offset, count);
        segment.Append(buffer, offset, count);
    }
    /// <summary>
    /// No separate range check is needed here, because a span carries its own bounds.
    /// </summary>
    public override void Write(System.ReadOnlySpan<byte> buffer)
    {
        segment.Append(buffer);
    }
    public override void WriteByte(byte value)
    {
        // A one-byte array is allocated on every call.
        byte[] single = new byte[1];
        single[0] = value;
        segment.Append(single, 0, 1);
    }
}
