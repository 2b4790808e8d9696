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

    public void WriteByte(long position, byte value)
    {
        data[position] = value;
    }

    public byte[] ReadBytes(long position, int count)
    {
        byte[] result = new byte[count];
        Array.Copy(data, position, result, 0, count);
        return result;
    }

    public void Read(long position, Span<byte> buffer)
    {
        data.AsSpan(checked((int)position), buffer.Length).CopyTo(buffer);
    }

    public void Write(long position, ReadOnlySpan<byte> data)
    {
        data.CopyTo(this.data.AsSpan(checked((int)position)));
    }
}
