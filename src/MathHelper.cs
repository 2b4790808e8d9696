/// <summary>
/// Reads of big-endian numbers from byte records.
/// </summary>
public static partial class MathHelper
{
    /// <summary>
    /// The 16-bit number at offset, most significant byte first.
    /// </summary>
    public static ushort blen(byte[] data, int offset)
    {
        return System.Buffers.Binary.BinaryPrimitives.ReadUInt16BigEndian(new System.ReadOnlySpan<byte>(data, offset, 2));
    }

    /// <summary>
    /// The 32-bit number at offset, most significant byte first.
    /// </summary>
    public static uint waw(byte[] data, int offset)
    {
        return System.Buffers.Binary.BinaryPrimitives.ReadUInt32BigEndian(new System.ReadOnlySpan<byte>(data, offset, 4));
    }
}
