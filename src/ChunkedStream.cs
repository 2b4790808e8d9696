using System.IO;
using Org.BouncyCastle.Utilities.IO;

/// <summary>
/// Buffered view of a content stream whose reads fill the caller's range as far as the content
/// goes, rather than stopping at a buffer boundary.
/// </summary>
internal class ChunkedStream : FilterStream
{
    public ChunkedStream(Stream stream, int bufferSize)
        : base(new BufferedStream(stream, bufferSize))
    {
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        return Streams.ReadFully(s, buffer, offset, count);
    }
}
