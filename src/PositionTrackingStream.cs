/// <summary>
/// Wraps an inner stream for reading and counts down a byte budget as data arrives. It throws bfj
/// once more bytes arrive than the budget allows. Disposal closes the inner stream unless leaveOpen
/// was set.
/// </summary>
internal sealed class PositionTrackingStream : StreamBase3
{
    private readonly System.IO.Stream stream;
    private readonly bool leaveOpen;
    private long remaining;

    internal PositionTrackingStream(long remaining, System.IO.Stream stream, bool leaveOpen = false)
    {
        this.stream = stream;
        this.leaveOpen = leaveOpen;
        this.remaining = remaining;
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        // The array overload goes through the span overload, so both share one budget check.
        return this.Read(System.MemoryExtensions.AsSpan<byte>(buffer, offset, count));
    }

    public override int Read(System.Span<byte> buffer)
    {
        int read = this.stream.Read(buffer);
        if (read > 0)
        {
            this.remaining -= read;
            // When this throws, the bytes are already in the buffer and gone from the inner
            // stream. With 10 bytes left, a 12-byte read drops the count to -2 and fails. A
            // zero-byte read at the end changes nothing.
            if (this.remaining < 0L)
            {
                throw new bfj(StringTable.vqk(2071002072));
            }
        }
        return read;
    }

    public override int ReadByte()
    {
        int value = this.stream.ReadByte();
        if (value >= 0)
        {
            this.remaining -= 1L;
            if (this.remaining < 0L)
            {
                throw new bfj(StringTable.vqk(2071002072));
            }
        }
        return value;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (!this.leaveOpen)
            {
                this.stream.Dispose();
            }
        }
        base.Dispose(disposing);
    }
}
