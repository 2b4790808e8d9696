using System.IO;

/// <summary>
/// Reads from a stream with a key that the constructor XORs with a fixed constant before storing
/// it.
/// </summary>
internal sealed class KeyedStreamReader : BufferCursorBase
{
    private readonly int key;
    private readonly Stream stream;

    public KeyedStreamReader(Stream stream, int key)
    {
        this.stream = stream;
        this.key = key ^ -559030707;
    }
}
