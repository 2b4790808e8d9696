internal sealed partial class FixedBlock2
{
    /// <summary>
    /// Always 32 bytes; every constructor works within this fixed size.
    /// </summary>
    private readonly byte[] data = new byte[32];

    internal FixedBlock2()
    {
    }

    internal FixedBlock2(uint value)
    {
        this.kqc(value);
    }

    internal FixedBlock2(FixedBlock2 source)
    {
        System.Array.Copy(source.data, 0, this.data, 0, 32);
    }

    /// <summary>
    /// Only the first 16 bytes come from source before kqc applies the value. The rest start as
    /// zero.
    /// </summary>
    internal FixedBlock2(FixedBlock2 source, uint value)
    {
        System.Array.Copy(source.data, 0, this.data, 0, 16);
        this.kqc(value);
    }

    /// <summary>
    /// Sets the address type (big-endian at byte 16) and clears the type-specific words after
    /// it; the layer and tree words before it stay.
    /// </summary>
    internal void kqc(uint type)
    {
        System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(new System.Span<byte>(this.data, 16, 4), type);
        System.Array.Clear(this.data, 20, this.data.Length - 20);
    }
}
