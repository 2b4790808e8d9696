/// <summary>
/// Number helpers.
/// </summary>
public static class MathHelper
{
    /// <summary>
    /// The big-endian 32-bit value at the offset.
    /// </summary>
    public static uint waw(byte[] data, int offset)
    {
        return System.Buffers.Binary.BinaryPrimitives.ReadUInt32BigEndian(new System.ReadOnlySpan<byte>(data, offset, 4));
    }

    /// <summary>
    /// The big-endian 16-bit value at the offset.
    /// </summary>
    public static ushort blen(byte[] data, int offset)
    {
        return System.Buffers.Binary.BinaryPrimitives.ReadUInt16BigEndian(new System.ReadOnlySpan<byte>(data, offset, 2));
    }
}
