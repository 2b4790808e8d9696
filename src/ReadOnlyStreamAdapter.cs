/*
 * Reads one object from a PacketReader and keeps it only if it is a StreamObject, raising an
 * IOException otherwise. The nested LengthLimitedStream wraps another stream and lets at most a
 * given number of bytes be read from it.
 */
using System;
using System.IO;

internal sealed class ReadOnlyStreamAdapter : IItem
{
    private readonly StreamObject streamObject;

    public ReadOnlyStreamAdapter(PacketReader reader)
    {
        DataObject obj = reader.ReadObject();
        streamObject = obj as StreamObject;
        if (streamObject == null)
            throw new IOException(StringTable.Get(2071109146) + obj?.ToString());
    }

    private sealed class LengthLimitedStream : StreamBase3
    {
        private readonly Stream inner;
        private long remaining;

        internal LengthLimitedStream(Stream inner, long length)
        {
            this.inner = inner;
            remaining = length;
        }

        public override int ReadByte()
        {
            if (remaining >= 0L)
            {
                int value = inner.ReadByte();
                if (value >= 0)
                {
                    remaining = remaining - 1L;
                    // Exactly length bytes can be read, and the byte after them throws instead of
                    // being returned; with length 3, reading a fourth byte raises
                    // DataLimitException.
                    if (remaining < 0L)
                        throw new DataLimitException(StringTable.Get(2071109187));
                }
                return value;
            }
            throw new DataLimitException(StringTable.Get(2071109187));
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return Read(buffer.AsSpan(offset, count));
        }

        public override int Read(Span<byte> buffer)
        {
            if (buffer.Length < 1)
                return inner.Read(buffer);
            // At the limit one more byte is tried. If the inner stream is exhausted this returns 0
            // as end of stream, but if data remains, ReadByte throws.
            if (remaining < 1L)
            {
                ReadByte();
                return 0;
            }
            int toRead = (int)Math.Min(remaining, (long)buffer.Length);
            int read = inner.Read(buffer.Slice(0, toRead));
            if (read > 0)
                remaining -= read;
            return read;
        }
    }
}
