using System;
using System.Collections.Generic;
using System.IO;

internal sealed partial class ArmoredInputStream : StreamBase3
{
    private bool requireChecksum;
    private readonly Stream input;
    private readonly bool hasHeaders;
    private readonly Crc24Checksum crc;
    private bool crcFound;
    private string header;
    private bool newLineFound;
    private bool clearText;
    private bool restart;
    private int lastC;
    private bool isEndOfStream;
    private readonly bool verifyChecksum;
    private readonly bool strict;
    private readonly List<string> allowedHeaders;
    /// <summary>
    /// Holds one decoded group of up to three bytes. Setting bufPtr to 3 marks the group as used
    /// up, which forces a decode on the next read.
    /// </summary>
    private readonly byte[] outBuf = new byte[3];
    private int bufPtr = 3;
    private bool start = true;
    private IList<string> headerList = new List<string>();
    /// <summary>
    /// A value of -1 means no byte is pushed back. Otherwise this is the byte read ahead after a
    /// lone dash in clear text.
    /// </summary>
    private int pushedByte = -1;

    /// <summary>
    /// The checksum is computed but neither required nor checked up front, and strict mode is on.
    /// </summary>
    public ArmoredInputStream(Stream input, bool hasHeaders)
    {
        this.input = input;
        this.hasHeaders = hasHeaders;
        crc = new Crc24Checksum();
        verifyChecksum = false;
        strict = true;
        allowedHeaders = DefaultAllowedHeaders();
        if (this.hasHeaders)
        {
            ParseHeaders();
        }
        // Cleared once the headers are parsed, so the first ReadByte does not parse them again.
        start = false;
    }

    private ArmoredInputStream(Stream input, ArmoredInputStream.ReaderOptions options)
    {
        this.input = input;
        hasHeaders = options.HasHeaders;
        requireChecksum = options.RequireChecksum;
        // With NoChecksum the CRC is null, which skips every update and comparison below.
        crc = options.NoChecksum ? null : new Crc24Checksum();
        verifyChecksum = options.VerifyChecksum;
        strict = options.Strict;
        allowedHeaders = options.AllowedHeaders;
        if (hasHeaders)
        {
            ParseHeaders();
        }
        if (verifyChecksum)
        {
            VerifyChecksumPresence();
        }
        start = false;
    }

    private static readonly byte[] decodingTable = BuildDecodingTable();

    /// <summary>
    /// Returns fewer bytes than requested at the end of each armored block, not only at the end of
    /// the input.
    /// </summary>
    public override int Read(byte[] buffer, int offset, int count)
    {
        ArrayGuard.ValidateBufferArguments(buffer, offset, count);
        int read = 0;
        while (read < count)
        {
            int b = ReadByte();
            if (b < 0)
            {
                break;
            }
            buffer[offset + read++] = (byte)b;
        }
        return read;
    }

    public override int Read(Span<byte> buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int b = ReadByte();
            if (b < 0)
            {
                break;
            }
            buffer[read++] = (byte)b;
        }
        return read;
    }

    public override int ReadByte()
    {
        // start is set again after each block footer, so the next read parses that block's headers
        // and restarts the CRC.
        if (start)
        {
            if (hasHeaders)
            {
                ParseHeaders();
            }
            crc?.Reset();
            start = false;
        }

        int c;
        // In clear text, bytes pass through as read. A line starting with "- " is dash-escaped,
        // and one starting with "--" ends the section.
        if (clearText)
        {
            if (pushedByte >= 0)
            {
                c = pushedByte;
                pushedByte = -1;
            }
            else
            {
                c = input.ReadByte();
            }

            // A '\r' or a bare '\n' marks a line start. A '\n' right after '\r' belongs to the
            // same line break.
            if (c == '\r' || (c == '\n' && lastC != '\r'))
            {
                newLineFound = true;
            }
            else if (newLineFound && c == '-')
            {
                int next = input.ReadByte();
                if (next == '-')
                {
                    // The dash already read is still returned. The next call parses headers and
                    // switches to armored decoding.
                    clearText = false;
                    start = true;
                    restart = true;
                }
                else if (next == ' ')
                {
                    // Both the dash and the space of the escape are dropped, and the next byte is
                    // returned instead.
                    c = input.ReadByte();
                }
                else
                {
                    // Strict mode rejects a lone dash at line start. Otherwise the dash is
                    // returned and the byte after it is pushed back.
                    if (strict)
                    {
                        throw new StreamFormatException(StringTable.Get(2071106640));
                    }
                    pushedByte = next;
                }
                newLineFound = false;
            }
            else if (c != '\n' && lastC != '\r')
            {
                newLineFound = false;
            }

            lastC = c;
            if (c < 0)
            {
                isEndOfStream = true;
            }
            return c;
        }

        // A new group is decoded when the buffer is used up, or after the checksum line so its
        // bytes are never returned as data.
        if (bufPtr > 2 || crcFound)
        {
            c = ReadIgnoreSpace();
            if (c == '\r' || c == '\n')
            {
                c = ReadIgnoreSpace();
                while (c == '\n' || c == '\r')
                {
                    c = ReadIgnoreSpace();
                }

                // After a line break, '=' starts the checksum line and '-' starts the block
                // footer.
                if (c == '=')
                {
                    bufPtr = DecodeQuad(ReadIgnoreSpace(), ReadIgnoreSpace(), ReadIgnoreSpace(), ReadIgnoreSpace(), outBuf);
                    // The checksum group must decode to a full three bytes, which is what bufPtr 0
                    // means.
                    if (bufPtr != 0)
                    {
                        throw new StreamFormatException(StringTable.Get(2071106618));
                    }
                    crcFound = true;
                    // The 24-bit value read is compared against the CRC of all data bytes returned
                    // so far.
                    if (crc != null && Pbkdf2.ReadUInt24(outBuf) != crc.Value)
                    {
                        throw new StreamFormatException(StringTable.Get(2071107026));
                    }
                    // The recursive call goes on to the footer. crcFound makes it read new input
                    // rather than the checksum bytes.
                    return ReadByte();
                }

                if (c == '-')
                {
                    // Skips the rest of the footer line.
                    while ((c = input.ReadByte()) >= 0)
                    {
                        if (c == '\n' || c == '\r')
                        {
                            break;
                        }
                    }
                    // A missing checksum is only an error when RequireChecksum is set.
                    if (!crcFound && requireChecksum)
                    {
                        throw new StreamFormatException(StringTable.Get(2071107049));
                    }
                    // Resets for a following block. End of stream is flagged only when the input
                    // itself ran out.
                    crcFound = false;
                    start = true;
                    bufPtr = 3;
                    if (c < 0)
                    {
                        isEndOfStream = true;
                    }
                    return -1;
                }
            }

            if (c < 0)
            {
                isEndOfStream = true;
                return -1;
            }

            // Decoded bytes sit in outBuf from bufPtr up to index 2, so bufPtr 1 yields two bytes.
            // The CRC covers exactly those bytes.
            bufPtr = DecodeQuad(c, ReadIgnoreSpace(), ReadIgnoreSpace(), ReadIgnoreSpace(), outBuf);
            if (crc != null)
            {
                if (bufPtr == 0)
                {
                    crc.Update(outBuf, 0);
                }
                else
                {
                    for (int i = bufPtr; i < 3; i++)
                    {
                        crc.Update(outBuf[i]);
                    }
                }
            }
        }
        return outBuf[bufPtr++];
    }

    protected override void Dispose(bool disposing)
    {
        // Disposing this reader also disposes the wrapped input stream.
        if (disposing)
        {
            input.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// By default headers are expected, strict mode is on and a checksum is optional.
    /// </summary>
    public sealed class ReaderOptions
    {
        internal bool RequireChecksum;
        internal bool NoChecksum;
        internal bool VerifyChecksum;
        internal bool HasHeaders = true;
        internal bool Strict = true;
        internal List<string> AllowedHeaders = ArmoredInputStream.DefaultAllowedHeaders();

        internal ReaderOptions()
        {
        }
    }
}
