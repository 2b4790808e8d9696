/*
 * Sets up text decoding from an input stream. It takes a decoder from the encoding, records how
 * many chars 128 bytes can yield and sizes a byte buffer. It also notes whether the encoding is a
 * UnicodeEncoding and whether the stream is a BufferedInputStream.
 */
using System;
using System.Text;

internal sealed class TextStreamReader : IDisposable {
    private IInputStream stream;
    private byte[] byteBuffer;
    private Decoder decoder;
    private byte[] charBytes;
    private char[] singleChar;
    private char[] charBuffer;
    private int maxCharsSize;
    private bool twoBytesPerChar;
    private bool isBufferedStream;
    private byte[] buffer;
    private System.IO.MemoryStream memoryStream;
    private System.IO.BinaryReader binaryReader;
    private TextStreamReader(IInputStream stream, Encoding encoding) {
        // A null stream throws without a parameter name, while a null encoding throws with one.
        if (stream == null)
            throw new ArgumentNullException();

        if (encoding == null)
            throw new ArgumentNullException(StringTable.GetString(2070979835));

        if (!stream.CanRead())
            throw new ArgumentException(StringTable.GetString(2070980055));

        this.stream = stream;
        this.decoder = encoding.GetDecoder();
        this.maxCharsSize = encoding.GetMaxCharCount(128);
        var num = encoding.GetMaxByteCount(1);
        // The byte buffer holds at least 16 bytes, even when one char needs fewer.
        if (num < 16)
            num = 16;

        this.byteBuffer = new byte[num];
        this.charBuffer = null;
        this.charBytes = null;
        this.twoBytesPerChar = encoding is UnicodeEncoding;
        this.isBufferedStream = this.stream is BufferedInputStream;
    }
}
