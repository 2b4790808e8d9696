/// <summary>
/// Immutable record of a chunk's position, size and data bytes; the data array is stored as given.
/// </summary>
internal sealed class ChunkHeader
{
    private readonly ulong position;
    private readonly uint size;
    private readonly byte[] data;

    internal ChunkHeader(ulong position, uint size, byte[] data)
    {
        this.position = position;
        this.size = size;
        this.data = data;
    }
}
