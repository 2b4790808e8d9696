/// <summary>
/// Reverses the bytes of a multi-byte value. The packets call it to turn their fields between the
/// host order and the order that the control unit set in its connect response.
/// </summary>
internal static class ByteOrder2
{
    public static ushort Swap(ushort value)
    {
        return (ushort)((value >> 8) | (value << 8));
    }

    public static short Swap(short value)
    {
        return (short)Swap((ushort)value);
    }

    public static uint Swap(uint value)
    {
        return System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(value);
    }

    public static int Swap(int value)
    {
        return System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(value);
    }

    public static ulong Swap(ulong value)
    {
        return System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(value);
    }

    /// <summary>
    /// The length in bytes of a value of an ASAP2 data type.
    /// </summary>
    public static int GetSize(A2LDataType type)
    {
        return CharacteristicInfo.PrimaryLengths[(int)type];
    }

    public static int lpw(A2LDataType type) => GetSize(type);
}
