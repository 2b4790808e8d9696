using System;
using System.IO;

/// <summary>
/// Base of the read-only, forward-only streams: reads go byte by byte through ReadByte unless a
/// subclass reads blocks itself; seeking, length and writing are not supported.
/// </summary>
internal abstract class StreamBase3 : Stream
{
    public override bool CanRead => true;

    public override bool CanSeek => false;

    public override bool CanWrite => false;

    public override long Length => throw new NotSupportedException();

    public override long Position
    {
        get => throw new NotSupportedException();
        set => throw new NotSupportedException();
    }

    public override void Flush()
    {
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        ArrayGuard.ValidateBufferArguments(buffer, offset, count);
        int position = 0;
        while (position < count)
        {
            int value = ReadByte();
            if (value < 0)
            {
                break;
            }
            buffer[offset + position++] = (byte)value;
        }
        return position;
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        throw new NotSupportedException();
    }

    public override void SetLength(long value)
    {
        throw new NotSupportedException();
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        throw new NotSupportedException();
    }
}
