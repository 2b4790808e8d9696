sealed class ByteSegment3
{
    private byte[] buffer;
    private int offset;
    private int length;
    private bool wrapsExisting;

    public ByteSegment3(int capacity)
    {
        // A zero capacity shares the common empty array instead of allocating a new one.
        buffer = capacity == 0 ? CodecTables.EmptyBytes : new byte[capacity];
    }

    public ByteSegment3(byte[] buffer, int off, int len)
    {
        this.buffer = buffer;
        offset = off;
        length = len;
        // Wraps the caller's array without copying it. The caller must keep offset and length
        // inside the array.
        wrapsExisting = true;
    }
}
