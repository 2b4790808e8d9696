using System.IO;

internal sealed partial class PrefixedMemoryStream : MemoryStream
{
    internal PrefixedMemoryStream(short code, int size)
        : base(AllocateBuffer(size))
    {
        // The prefix is written twice, the second time into this stream.
        CodecTables.WritePrefix(code);
        CodecTables.WritePrefix(code, this);
        // Skips three more bytes past the current position, leaving them for later writing.
        Seek(3, SeekOrigin.Current);
    }

    /// <summary>
    /// The capacity for a body of the given size plus its four-byte header.
    /// </summary>
    private static int AllocateBuffer(int size)
    {
        return size + 4;
    }
}
