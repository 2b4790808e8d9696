using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class TeeStream : StreamBase
{
    private readonly System.IO.Stream first;

    private readonly System.IO.Stream second;

    public TeeStream(System.IO.Stream first, System.IO.Stream second)
    {
        this.first = first;
        this.second = second;
    }

    /// <summary>
    /// The tee owns both streams. Disposing it disposes first and then second.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            first.Dispose();
            second.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Every write goes to first and then to second. If first throws, second does not receive that
    /// data.
    /// </summary>
    public override void Write(byte[] buffer, int offset, int count)
    {
        first.Write(buffer, offset, count);
        second.Write(buffer, offset, count);
    }

    public override void Write(System.ReadOnlySpan<byte> buffer)
    {
        first.Write(buffer);
        second.Write(buffer);
    }

    public override void WriteByte(byte value)
    {
        first.WriteByte(value);
        second.WriteByte(value);
    }
}
