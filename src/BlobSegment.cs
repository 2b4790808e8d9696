/// <summary>
/// Holds a byte array and an unsigned offset, both fixed at construction.
/// </summary>
internal sealed class BlobSegment
{
    private readonly byte[] data;

    private readonly uint offset;

    internal BlobSegment(byte[] data, uint offset)
    {
        this.data = data;
        this.offset = offset;
    }
}
