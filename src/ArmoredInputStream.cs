/*
 * Decodes armored text: a header block up to a blank line, then base-64 body lines turned into
 * bytes four characters at a time, an optional "=" line with a 24-bit checksum compared against a
 * running CRC, and a line starting with "-" that ends the block. ReadByte does all the work, and
 * both Read overloads loop over it. When the first header line equals ClearTextHeader, bytes pass
 * through unchanged until a line starts with "--". After that the next call re-reads headers with
 * restart set. The decode buffer, checksum flags and mode flags keep their state between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed partial class ArmoredInputStream : StreamBase3
{
    private bool requireChecksum;
    private readonly Stream input;
    private readonly bool hasHeaders;
    private readonly Crc24Checksum crc;
    /// <summary>
    /// Set once the "=" checksum line of the current block has been decoded, and cleared at the
    /// block's end line; while set, every call goes back to reading lines.
    /// </summary>
    private bool crcFound;
    private string header;
    /// <summary>
    /// In clear text, true when the next byte begins a line, so a leading '-' is examined as a
    /// possible dash escape or terminator.
    /// </summary>
    private bool newLineFound;
    private bool clearText;
    /// <summary>
    /// Set when clear text ended on "--"; ParseHeaders then treats those two dashes as already
    /// consumed instead of scanning for a '-'.
    /// </summary>
    private bool restart;
    /// <summary>
    /// The previous clear-text byte, kept so that "\r\n" counts as one line end rather than two.
    /// </summary>
    private int lastC;
    private bool isEndOfStream;
    private readonly bool verifyChecksum;
    private readonly bool strict;
    private readonly List<string> allowedHeaders;
    /// <summary>
    /// Decoded bytes of the current quad; bufPtr is the index of the next one to return, and 3
    /// means the buffer is spent and a new quad must be decoded.
    /// </summary>
    private readonly byte[] outBuf = new byte[3];
    private int bufPtr = 3;
    /// <summary>
    /// True means the next ReadByte must parse headers and reset the CRC first; constructors parse
    /// eagerly and then clear it.
    /// </summary>
    private bool start = true;
    private IList<string> headerList = new List<string>();
    /// <summary>
    /// In lenient mode, the byte read ahead after a lone '-' at line start, returned by the next
    /// call; -1 means none is held.
    /// </summary>
    private int pushedByte = -1;

    /// <summary>
    /// Always strict, with the default header keys; the CRC is computed and compared when present
    /// but not required. Headers are parsed here, so they are known before the first read.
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
        start = false;
    }

    private ArmoredInputStream(Stream input, ArmoredInputStream.ReaderOptions options)
    {
        this.input = input;
        hasHeaders = options.HasHeaders;
        requireChecksum = options.RequireChecksum;
        // With NoChecksum no CRC is kept, so the "=" line is decoded but never compared.
        crc = options.NoChecksum ? null : new Crc24Checksum();
        verifyChecksum = options.VerifyChecksum;
        strict = options.Strict;
        allowedHeaders = options.AllowedHeaders;
        if (hasHeaders)
        {
            ParseHeaders();
        }
        // Verification only turns on requireChecksum, so a block ending without an "=" line throws
        // at its end line.
        if (verifyChecksum)
        {
            VerifyChecksumPresence();
        }
        start = false;
    }

    private static readonly byte[] decodingTable = BuildDecodingTable();

    /// <summary>
    /// Returns fewer than count bytes when ReadByte reports -1, which happens at the end of each
    /// armored block as well as at the end of input; isEndOfStream tells the two apart.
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
        // Runs after construction only when a previous block ended, so each new block gets fresh
        // headers and a zeroed CRC.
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
        // Clear-text mode returns raw input bytes and only watches line starts for a '-'.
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

            // A CR, or an LF not after a CR, marks the following byte as a line start; "\r\n"
            // therefore sets the flag once.
            if (c == '\r' || (c == '\n' && lastC != '\r'))
            {
                newLineFound = true;
            }
            else if (newLineFound && c == '-')
            {
                // At a line start, "--" leaves clear text and forces headers to be re-read. "- "
                // is a dash escape: both bytes are dropped and the byte after them is returned, so
                // "- -x" yields "-x". Anything else throws in strict mode; otherwise the extra
                // byte is held back in pushedByte.
                int next = input.ReadByte();
                if (next == '-')
                {
                    clearText = false;
                    start = true;
                    restart = true;
                }
                else if (next == ' ')
                {
                    c = input.ReadByte();
                }
                else
                {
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

        // A new quad is needed when the buffer is spent, or when the checksum has been read and
        // only the end line remains.
        if (bufPtr > 2 || crcFound)
        {
            c = ReadIgnoreSpace();
            // Line breaks between quads are skipped. The first character after them decides the
            // path: '=' for the checksum, '-' for the end line, anything else for data.
            if (c == '\r' || c == '\n')
            {
                c = ReadIgnoreSpace();
                while (c == '\n' || c == '\r')
                {
                    c = ReadIgnoreSpace();
                }

                if (c == '=')
                {
                    // The checksum quad must decode to a full three bytes (bufPtr 0); those bytes,
                    // read as a 24-bit value, must equal the CRC of all data decoded so far.
                    bufPtr = DecodeQuad(ReadIgnoreSpace(), ReadIgnoreSpace(), ReadIgnoreSpace(), ReadIgnoreSpace(), outBuf);
                    if (bufPtr != 0)
                    {
                        throw new StreamFormatException(StringTable.Get(2071106618));
                    }
                    crcFound = true;
                    if (crc != null && Pbkdf2.ReadUInt24(outBuf) != crc.Value)
                    {
                        throw new StreamFormatException(StringTable.Get(2071107026));
                    }
                    // The recursive call continues to the end line, which crcFound routes back
                    // through this branch.
                    return ReadByte();
                }

                if (c == '-')
                {
                    // Discards the rest of the end line. Resetting start, crcFound and bufPtr
                    // makes the next call parse a following block, and -1 marks this block's end.
                    while ((c = input.ReadByte()) >= 0)
                    {
                        if (c == '\n' || c == '\r')
                        {
                            break;
                        }
                    }
                    if (!crcFound && requireChecksum)
                    {
                        throw new StreamFormatException(StringTable.Get(2071107049));
                    }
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

            // Full quads feed all three bytes to the CRC. Padded quads feed only
            // outBuf[bufPtr..2]: "QQ==" returns 2, so only outBuf[2] is checksummed and served.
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
        // After outBuf[2] is returned, bufPtr becomes 3 and the next call decodes again.
        return outBuf[bufPtr++];
    }

    /// <summary>
    /// The wrapped input is disposed along with this stream.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            input.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Defaults: headers are expected, strict mode is on and the default keys are allowed; a
    /// checksum is neither required nor skipped. Only the private constructor reads these.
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

    /// <summary>
    /// The armor header line that starts a clear-signed message.
    /// </summary>
    private const string ClearTextHeader = "-----BEGIN PGP SIGNED MESSAGE-----";

    /// <summary>
    /// Maps each base-64 character to its six bits; every other character maps to 0xFF.
    /// </summary>
    private static byte[] BuildDecodingTable()
    {
        // 128 entries cover 7-bit input, which ReadIgnoreSpace enforces for non-negative bytes;
        // 0xFF marks non-base-64 characters. Example: 'c' is 'a' + 2, so it maps to 26 + 2 = 28.
        byte[] table = new byte[128];
        for (int i = 0; i < table.Length; i++)
        {
            table[i] = 0xFF;
        }
        for (int i = 0; i < 26; i++)
        {
            table['A' + i] = (byte)i;
            table['a' + i] = (byte)(26 + i);
        }
        for (int i = 0; i < 10; i++)
        {
            table['0' + i] = (byte)(52 + i);
        }
        table['+'] = 62;
        table['/'] = 63;
        return table;
    }

    /// <summary>
    /// The headers accepted in strict mode: comment, hash, message id, charset and version.
    /// </summary>
    private static List<string> DefaultAllowedHeaders()
    {
        return new List<string>
        {
            ArmorWriter.CommentKey,
            ArmorWriter.HashKey,
            ArmorWriter.MessageKey,
            ArmorWriter.CharsetKey,
            ArmorWriter.VersionKey
        };
    }

    /// <summary>
    /// Checking the checksum means a block without one is refused.
    /// </summary>
    private void VerifyChecksumPresence()
    {
        requireChecksum = true;
    }

    /// <summary>
    /// The next byte that is not a space, tab, form feed or vertical tab; only 7-bit bytes are
    /// armor.
    /// </summary>
    private int ReadIgnoreSpace()
    {
        // Returns -1 at end of input so callers can detect truncation; bytes of 128 or more throw.
        int c;
        do
        {
            c = input.ReadByte();
        }
        while (c == ' ' || c == '\t' || c == '\f' || c == '\v');
        if (c >= 128)
        {
            throw new IOException();
        }
        return c;
    }

    /// <summary>
    /// Four base-64 characters into result. Returns where the bytes start: 0 for three bytes, 1
    /// for two ("=" last), 2 for one ("==" last).
    /// </summary>
    private static int DecodeQuad(int in0, int in1, int in2, int in3, byte[] result)
    {
        // Padding is tested at in2 first, so "==" yields one byte and "=" in the last place yields
        // two. Example "TWE=": 19, 22 and 4 give (19<<2)|(22>>4) = 77 and (byte)((22<<4)|(4>>2)) =
        // 97 in result[1] and result[2], and the method returns 1.
        if (in3 < 0)
        {
            throw new EndOfStreamException();
        }
        if (in2 == '=')
        {
            int b1 = decodingTable[in0], b2 = decodingTable[in1];
            // Valid lookups are at most 63, while an invalid character's 0xFF sets bit 7, so
            // OR-ing the lookups lets one check catch any bad character.
            CheckArmor(b1 | b2);
            result[2] = (byte)((b1 << 2) | (b2 >> 4));
            return 2;
        }
        if (in3 == '=')
        {
            int b1 = decodingTable[in0], b2 = decodingTable[in1], b3 = decodingTable[in2];
            CheckArmor(b1 | b2 | b3);
            result[1] = (byte)((b1 << 2) | (b2 >> 4));
            result[2] = (byte)((b2 << 4) | (b3 >> 2));
            return 1;
        }
        {
            int b1 = decodingTable[in0], b2 = decodingTable[in1], b3 = decodingTable[in2], b4 = decodingTable[in3];
            CheckArmor(b1 | b2 | b3 | b4);
            result[0] = (byte)((b1 << 2) | (b2 >> 4));
            result[1] = (byte)((b2 << 4) | (b3 >> 2));
            result[2] = (byte)((b3 << 6) | b4);
            return 0;
        }
    }

    /// <summary>
    /// Only bit 7 or higher is tested, which is how the 0xFF marker of the decoding table shows
    /// through the OR.
    /// </summary>
    private static void CheckArmor(int bits)
    {
        if (bits >= 128)
        {
            throw new IOException();
        }
    }

    /// <summary>
    /// Reads the armor header line and the header lines after it, up to the blank line. A clear-
    /// signed message switches to clear text. In strict mode only the allowed header keys pass.
    /// </summary>
    private bool ParseHeaders()
    {
        // Unless restarting, skips input up to a '-' at the very start or after a line break; that
        // dash, plus a second one on restart, seeds the first line. Lines are then collected until
        // a blank or whitespace-only line. Every line after the first must contain ':'.
        header = null;
        int c;
        int last = 0;
        bool headerFound = false;
        headerList = new List<string>();
        if (restart)
        {
            headerFound = true;
        }
        else
        {
            while ((c = input.ReadByte()) >= 0)
            {
                if (c == '-' && (last == 0 || last == '\n' || last == '\r'))
                {
                    headerFound = true;
                    break;
                }
                last = c;
            }
        }
        if (headerFound)
        {
            System.Text.StringBuilder line = new System.Text.StringBuilder("-");
            bool eolReached = false;
            bool crLf = false;
            if (restart)
            {
                line.Append('-');
            }
            while ((c = input.ReadByte()) >= 0)
            {
                if (last == '\r' && c == '\n')
                {
                    crLf = true;
                }
                // A second line end right after another one is the blank line that closes the
                // header block.
                if (eolReached && last != '\r' && c == '\n')
                {
                    break;
                }
                if (eolReached && c == '\r')
                {
                    break;
                }
                if (c == '\r' || (last != '\r' && c == '\n'))
                {
                    string text = line.ToString();
                    if (text.Trim().Length < 1)
                    {
                        break;
                    }
                    if (headerList.Count > 0 && text.IndexOf(':') < 0)
                    {
                        throw new IOException();
                    }
                    headerList.Add(text);
                    line.Length = 0;
                }
                if (c != '\n' && c != '\r')
                {
                    line.Append((char)c);
                    eolReached = false;
                }
                else if (c == '\r' || (last != '\r' && c == '\n'))
                {
                    eolReached = true;
                }
                last = c;
            }
            // The loop stops on the blank line's CR, so with CRLF endings its LF is still unread
            // and is dropped here.
            if (crLf)
            {
                input.ReadByte();
            }
        }
        if (headerList.Count > 0)
        {
            header = headerList[0];
            // The first line is the armor header line and is exempt. Every later line's key,
            // trimmed and taken before the ':', must be in allowedHeaders, otherwise an
            // IOException is thrown.
            if (strict)
            {
                for (int i = 1; i < headerList.Count; i++)
                {
                    string entry = headerList[i];
                    int colon = entry.IndexOf(':');
                    string key = colon < 0 ? entry : entry.Substring(0, colon).Trim();
                    if (!allowedHeaders.Contains(key))
                    {
                        throw new IOException();
                    }
                }
            }
        }
        // Only an exact match selects clear text. newLineFound starts true, so a '-' as the very
        // first clear-text byte is checked as well.
        clearText = header == ClearTextHeader;
        newLineFound = true;
        restart = false;
        return headerFound;
    }
}
