/*
 * Wraps a stream so that exactly a fixed number of bytes can be read from it, and calls MarkEnd
 * once that count is used up. Each read is capped at the bytes still remaining. If the inner
 * stream ends before that, an EndOfStreamException is thrown whose message carries the original
 * length and the remaining count.
 */
using System;
using System.IO;

internal sealed class BoundedReadStream : StreamBase2
{
    private readonly int _originalLength;
    private int _remaining;

    internal BoundedReadStream(Stream stream, int length, int limit) : base(stream, limit)
    {
        // Zero length is allowed and marks the end at once, so the first read already reports end
        // of stream. A negative length throws.
        if (length <= 0)
        {
            if (length < 0)
            {
                throw new ArgumentException(StringTable.Get(2071183832), StringTable.Get(2071183871));
            }
            MarkEnd();
        }
        _originalLength = length;
        _remaining = length;
    }

    private static readonly byte[] EmptyBytes = Array.Empty<byte>();

    public override int ReadByte()
    {
        // With one byte left, that byte is read and the end is marked in the same call. This way
        // MarkEnd runs as soon as the last byte is consumed, not on a later read that returns -1.
        if (_remaining < 2)
        {
            if (_remaining == 0)
            {
                return -1;
            }
            int last = InnerStream.ReadByte();
            if (last < 0)
            {
                throw CreateEndOfStreamException();
            }
            _remaining = 0;
            MarkEnd();
            return last;
        }

        int value = InnerStream.ReadByte();
        if (value < 0)
        {
            throw CreateEndOfStreamException();
        }
        _remaining--;
        return value;
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        if (_remaining == 0)
        {
            return 0;
        }
        // Clamping keeps reads inside the limit. For example, count 100 with 30 remaining asks the
        // inner stream for only 30 bytes.
        int toRead = Math.Min(count, _remaining);
        int read = InnerStream.Read(buffer, offset, toRead);
        // Any result below one while bytes still remain is treated as a truncated inner stream.
        if (read < 1)
        {
            throw CreateEndOfStreamException();
        }
        _remaining -= read;
        if (_remaining == 0)
        {
            MarkEnd();
        }
        return read;
    }

    public override int Read(Span<byte> buffer)
    {
        if (_remaining == 0)
        {
            return 0;
        }
        int toRead = Math.Min(buffer.Length, _remaining);
        int read = InnerStream.Read(buffer.Slice(0, toRead));
        if (read < 1)
        {
            throw CreateEndOfStreamException();
        }
        _remaining -= read;
        if (_remaining == 0)
        {
            MarkEnd();
        }
        return read;
    }

    private EndOfStreamException CreateEndOfStreamException()
    {
        return new EndOfStreamException(StringTable.Get(2071183850) + _originalLength.ToString() + StringTable.Get(2071183768) + _remaining.ToString());
    }

    private sealed class GrowableBuffer : MemoryStream
    {
        private readonly int _maxCapacity;

        internal GrowableBuffer(int maxCapacity)
        {
            _maxCapacity = maxCapacity;
        }

        public override int Capacity
        {
            get { return base.Capacity; }
            // The requested capacity is doubled and capped at the maximum. For example, 100 with a
            // maximum of 150 gives min(200, 150) = 150. Doing the doubling in long keeps a large
            // int from overflowing before the cap applies.
            set { base.Capacity = (int)Math.Min(value * 2L, (long)_maxCapacity); }
        }
    }
}
