/*
 * Holds a Cursor and a Stream for subclasses. The nested ZipStreamReader serves an input stream
 * while always keeping its final 22 bytes back from callers: it buffers input in a 512-byte
 * lookahead and only hands out bytes before end, which stays 22 short of the buffered count. When
 * a read reaches end, FillBuffer slides the unread bytes forward and tops up from input. Both Read
 * overloads and ReadByte share position and end, so calls to them can be mixed.
 */
using System;
using System.IO;

internal abstract partial class EnumeratorBase
{
    private readonly Cursor cursor;
    private Stream stream;

    internal EnumeratorBase(Cursor cursor)
    {
        this.cursor = cursor;
    }

    internal sealed partial class ZipStreamReader : StreamBase3
    {
        private readonly Stream input;
        private int position;
        private int end;
        private readonly byte[] lookahead = new byte[512];

        internal ZipStreamReader(Stream input)
        {
            int count = ArrayGuard.ReadFully(input, lookahead);
            if (count < 22)
                throw new EndOfStreamException();

            this.input = input;
            position = 0;
            // Example: a 100-byte input gives count 100 and end 78, so callers can read 78 bytes
            // while the last 22 stay in lookahead.
            end = count - 22;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            ArrayGuard.ValidateBuffer(buffer, offset, count);
            return Read(buffer.AsSpan(offset, count));
        }

        public override int Read(Span<byte> buffer)
        {
            int available = end - position;
            int copied = 0;
            int remaining = buffer.Length;

            // When the request is larger than what is buffered, the buffered part is copied first
            // and FillBuffer refills; a refill of 0 returns the partial count, which may itself be
            // 0.
            while (remaining > available)
            {
                lookahead.AsSpan(position, available).CopyTo(buffer.Slice(copied));
                position += available;
                copied += available;
                remaining -= available;

                if ((available = FillBuffer()) < 1)
                    return copied;
            }

            lookahead.AsSpan(position, remaining).CopyTo(buffer.Slice(copied));
            position += remaining;
            return copied + remaining;
        }

        public override int ReadByte()
        {
            if (position >= end && FillBuffer() < 1)
                return -1;

            return lookahead[position++];
        }

        /// <summary>
        /// Moves the unread bytes, the held-back 22 included, to the front of the buffer and reads
        /// more input behind them. Returns how many bytes callers may now read; 0 at the end of the
        /// input, when only the held-back bytes remain.
        /// </summary>
        private int FillBuffer()
        {
            int count = end + 22 - position;
            Array.Copy(lookahead, position, lookahead, 0, count);
            int read;
            // Loops because Stream.Read may return fewer bytes than asked; it stops when the
            // buffer is full or Read returns 0.
            while (count < lookahead.Length && (read = input.Read(lookahead, count, lookahead.Length - count)) > 0)
                count += read;
            position = 0;
            end = count - 22;
            return end;
        }
    }
}
