/// <summary>
/// Word packing of the crypto code: integers into byte arrays.
/// </summary>
internal static class hhy
{
    /// <summary>Writes <paramref name="value"/> little-endian at <paramref name="offset"/>.</summary>
    internal static void bahh(ulong value, byte[] buffer, int offset)
    {
        System.Buffers.Binary.BinaryPrimitives.WriteUInt64LittleEndian(new System.Span<byte>(buffer, offset, 8), value);
    }
}
