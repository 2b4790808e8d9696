/*
 * Wraps an output stream and frames what is written to it as tagged packets. The constructors that
 * take a tag write the packet header at once. Data then goes either straight to the inner stream
 * or, for bodies of unknown or very large length, through a chunk buffer. Each full chunk is sent
 * behind a one-byte partial-length marker, and Finish writes the remaining bytes as the last chunk
 * with an ordinary length. Whether the buffer is set decides, for every Write path, between direct
 * and chunked output.
 */
using System;
using System.IO;
using App.Charting;

internal sealed partial class CompressionStream : StreamBase
{
    private readonly Stream output;
    private readonly HeaderFormat format;
    private readonly int bufferSize;
    /// <summary>
    /// Base-two logarithm of bufferSize; it fills the low bits of each partial-length marker, so 16
    /// means 65536-byte chunks.
    /// </summary>
    private readonly int bufferBits;
    /// <summary>
    /// Non-null only while a chunked body is open; once Finish sets it back to null, writes pass
    /// straight through.
    /// </summary>
    private byte[] buffer;
    private int bufferOffset;

    public CompressionStream(Stream output, HeaderFormat format)
    {
        this.output = output ?? throw new ArgumentNullException(StringTable.Get(2071105708));
        this.format = format;
    }

    public CompressionStream(Stream output)
        : this(output, HeaderFormat.Legacy)
    {
    }

    /// <summary>
    /// For tags up to 15 this writes a legacy header with the indeterminate-length code (low bits
    /// 3) and makes no chunk buffer, so the body goes straight through with no end marker.
    /// </summary>
    public CompressionStream(Stream output, PacketTag tag)
    {
        this.output = output ?? throw new ArgumentNullException(StringTable.Get(2071105627));
        format = HeaderFormat.Legacy;
        WriteHeader(tag, true, true, 0L);
    }

    public CompressionStream(Stream output, PacketTag tag, long length, bool useLegacy)
    {
        this.output = output ?? throw new ArgumentNullException(StringTable.Get(2071105622));
        format = useLegacy ? HeaderFormat.Legacy : HeaderFormat.Current;
        // A length above 0xFFFFFFFF cannot fit the four-byte length field, so such a body is
        // chunked in 65536-byte pieces under a current-format header, whatever useLegacy says.
        if (length > 4294967295L)
        {
            // WriteHeader runs before buffer is set, so its Finish step does nothing here.
            WriteHeader(tag, false, true, 0L);
            bufferSize = 65536;
            buffer = new byte[bufferSize];
            bufferBits = 16;
            bufferOffset = 0;
            return;
        }
        WriteHeader(tag, useLegacy, false, length);
    }

    public CompressionStream(Stream output, PacketTag tag, long length)
    {
        this.output = output ?? throw new ArgumentNullException(StringTable.Get(2071105613));
        format = HeaderFormat.Current;
        WriteHeader(tag, false, false, length);
    }

    public CompressionStream(Stream output, PacketTag tag, byte[] buffer)
    {
        this.output = output ?? throw new ArgumentNullException(StringTable.Get(2071105656));
        format = HeaderFormat.Current;
        WriteHeader(tag, false, true, 0L);
        // The caller's array is used as is, and Finish zeroes all of it when the body ends.
        this.buffer = buffer;
        // The length is floored to a power of two: a 4096-byte array gives bufferBits 12, and so
        // does a 5000-byte array, which then uses only its first 4096 bytes.
        uint length = (uint)this.buffer.Length;
        bufferBits = 0;
        while (length != 1u)
        {
            length >>= 1;
            bufferBits++;
        }
        if (bufferBits > 30)
            throw new IOException(StringTable.Get(2071105655));
        bufferSize = 1 << bufferBits;
        bufferOffset = 0;
    }

    /// <summary>
    /// Writes a packet header. The legacy format holds tags up to 15 only, with a length of one,
    /// two or four bytes or none (partial: indeterminate length); other tags and the current format
    /// get a tag byte of 0xC0 | tag and, unless partial, the length in the current encoding.
    /// A pending partial body is ended first.
    /// </summary>
    private void WriteHeader(PacketTag tag, bool useLegacy, bool partial, long length)
    {
        // A header written while a chunked body is open ends that body first, so its last chunk
        // comes before the new header.
        if (buffer != null)
        {
            Finish();
        }

        // Bit 7 is set in every header byte. A legacy header puts the tag in bits 5-2 and the
        // length size in bits 1-0, while bit 6 marks the current format with the tag in the low
        // bits.
        int header = 0x80;
        if ((int)tag <= 15 && useLegacy)
        {
            header |= (int)tag << 2;
            if (partial)
            {
                output.WriteByte((byte)(header | 0x03));
            }
            else if (length <= 0xFF)
            {
                output.WriteByte((byte)header);
                output.WriteByte((byte)length);
            }
            else if (length <= 0xFFFF)
            {
                output.WriteByte((byte)(header | 0x01));
                output.WriteByte((byte)(length >> 8));
                output.WriteByte((byte)length);
            }
            else
            {
                output.WriteByte((byte)(header | 0x02));
                WriteLength4(length);
            }
            return;
        }

        output.WriteByte((byte)(header | 0x40 | (int)tag));
        if (partial)
        {
            bufferOffset = 0;
        }
        else
        {
            WriteLength(length);
        }
    }

    /// <summary>
    /// A length in the current format: one byte below 192, two bytes up to 8383, else 0xFF and
    /// four bytes.
    /// </summary>
    private void WriteLength(long length)
    {
        if (length < 192)
        {
            output.WriteByte((byte)length);
        }
        else if (length <= 8383)
        {
            // Example: 1000 becomes 808, written as 195 (3 + 192) then 40 (808 & 0xFF); 8383 gives
            // 223 then 255, the largest two-byte value.
            length -= 192;
            output.WriteByte((byte)(((length >> 8) & 0xFF) + 192));
            output.WriteByte((byte)length);
        }
        else
        {
            output.WriteByte(0xFF);
            WriteLength4(length);
        }
    }

    private void WriteLength4(long length)
    {
        output.WriteByte((byte)(length >> 24));
        output.WriteByte((byte)(length >> 16));
        output.WriteByte((byte)(length >> 8));
        output.WriteByte((byte)length);
    }

    /// <summary>
    /// Writes a full chunk behind its partial-length byte (0xE0 | bits).
    /// </summary>
    private void FlushPartial()
    {
        output.WriteByte((byte)(0xE0 | bufferBits));
        output.Write(buffer, 0, bufferSize);
        bufferOffset = 0;
    }

    private void WritePartial(byte[] data, int offset, int count)
    {
        WritePartial(data.AsSpan(offset, count));
    }

    private void WritePartial(ReadOnlySpan<byte> data)
    {
        while (data.Length > 0)
        {
            // A full buffer is sent only when more bytes arrive, so the final chunk, even a full
            // one, is always left for Finish to write with a plain length.
            if (bufferOffset == bufferSize)
            {
                FlushPartial();
            }
            // Example with 65536-byte chunks, 1000 bytes free and 3000 to write: 1000 go in now,
            // the chunk is sent, and 2000 start the next one.
            int n = Math.Min(data.Length, bufferSize - bufferOffset);
            data.Slice(0, n).CopyTo(buffer.AsSpan(bufferOffset));
            bufferOffset += n;
            data = data.Slice(n);
        }
    }

    private void WritePartial(byte value)
    {
        if (bufferOffset == bufferSize)
        {
            FlushPartial();
        }
        buffer[bufferOffset++] = value;
    }

    /// <summary>
    /// Ends a partial-length body: what is buffered goes out as the last chunk, with a plain
    /// length. Without a chunk buffer there is nothing to end.
    /// </summary>
    public void Finish()
    {
        if (buffer == null)
        {
            return;
        }
        // Example: 300 buffered bytes give the length bytes 192 and 108 before the data; an empty
        // buffer gives a single 0.
        WriteLength(bufferOffset);
        output.Write(buffer, 0, bufferOffset);
        Array.Clear(buffer, 0, buffer.Length);
        buffer = null;
        bufferOffset = 0;
    }

    public override void Write(byte[] data, int offset, int count)
    {
        if (buffer != null)
        {
            WritePartial(data, offset, count);
            return;
        }
        output.Write(data, offset, count);
    }

    public override void Write(ReadOnlySpan<byte> data)
    {
        if (buffer != null)
        {
            WritePartial(data);
            return;
        }
        output.Write(data);
    }

    public override void WriteByte(byte value)
    {
        if (buffer != null)
        {
            WritePartial(value);
            return;
        }
        output.WriteByte(value);
    }

    /// <summary>
    /// Flushes only the inner stream; bytes in the chunk buffer stay there until it fills or Finish
    /// runs.
    /// </summary>
    public override void Flush()
    {
        output.Flush();
    }

    /// <summary>
    /// Ends any chunked body before flushing and then disposes the inner stream too, so this stream
    /// owns output.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            Finish();
            output.Flush();
            output.Dispose();
        }
        base.Dispose(disposing);
    }
}
