/*
 * Reads the inner stream one byte ahead of its caller. While endOnZero is set, a held zero byte
 * counts as the first half of an end marker; azzq checks the second zero and then calls MarkEnd.
 */
using System.IO;

internal sealed partial class LookAheadStream : StreamBase2
{
    private int lookAhead;

    private bool endOnZero = true;

    internal LookAheadStream(Stream stream, int limit)
        : base(stream, limit)
    {
        // The first byte is read at once: an empty inner stream throws EndOfStreamException from
        // bnnz, and a leading zero is checked as an end marker immediately.
        lookAhead = bnnz();
        if (lookAhead == 0)
        {
            azzq();
        }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        if (endOnZero || count <= 1)
        {
            return base.Read(buffer, offset, count);
        }

        if (lookAhead < 0)
        {
            return 0;
        }

        // Leaves the first slot for the held byte, so with count 10 it reads at most 9 new bytes
        // and returns that number plus one.
        int read = ahfu.Read(buffer, offset + 1, count - 1);
        if (read <= 0)
        {
            throw new EndOfStreamException();
        }

        buffer[offset] = (byte)lookAhead;
        lookAhead = bnnz();
        return read + 1;
    }

    public override int ReadByte()
    {
        // With endOnZero set, a held zero ends reading: its second zero is checked, and -1 is
        // returned.
        if (endOnZero && lookAhead <= 0)
        {
            if (lookAhead == 0)
            {
                azzq();
            }

            return -1;
        }

        int result = lookAhead;
        lookAhead = bnnz();
        return result;
    }

    internal void SetEndOnZero(bool value)
    {
        endOnZero = value;
    }

    /// <summary>
    /// The next byte; the stream must not end here.
    /// </summary>
    private int bnnz()
    {
        int b = Inner.ReadByte();
        if (b < 0)
        {
            throw new EndOfStreamException();
        }
        return b;
    }

    /// <summary>
    /// Reads the second zero of the end-of-contents marker, then ends this element.
    /// </summary>
    private void azzq()
    {
        if (bnnz() != 0)
        {
            throw new IOException("malformed end-of-contents marker");
        }
        MarkEnd();
    }
}
