using System;

internal class SizedBlob : IByteArrayWriter
{
    public readonly uint id;
    public readonly byte[] data;
    public SizedBlob(long id, byte[] data)
    {
        // The id must fit in 32 bits unsigned: 0 to 4294967295. Negative or larger values throw.
        if (id > uint.MaxValue || id < uint.MinValue) throw new ArgumentOutOfRangeException();
        if (data == null) throw new ArgumentNullException();
        this.id = (uint)id;
        this.data = data;
    }
}
