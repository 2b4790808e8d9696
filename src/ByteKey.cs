using System;

internal sealed partial class ByteKey
{
    private bool EqualsCore(ByteKey other)
    {
        return offset == other.offset && length == other.length && ArrayHelper.AreEqual(data, other.data);
    }

    private readonly byte[] data;
    private readonly int offset;
    private readonly int length;
    public ByteKey(byte[] data, int offset, int length)
    {
        if (data == null) throw new ArgumentNullException(StringTable.Get(2071036758));
        // The input array is copied, so later changes by the caller do not affect this key.
        this.data = (byte[])data.Clone();
        this.offset = offset; this.length = length;
    }
    public override bool Equals(object obj)
    {
        ByteKey other;
        if (obj == (object)this) return true;
        if (!((other = obj as ByteKey) != null)) return false;
        return EqualsCore(other);
    }
    /// <summary>
    /// The hash combines the offset with a hash of the whole copied array, not only the
    /// offset..length range.
    /// </summary>
    public override int GetHashCode()
    {
        return offset.GetHashCode()
             ^ ArrayHelper.ComputeHash(data);
    }
}
