/// <summary>
/// Holds exactly 56 bytes, copied in from an array at an offset, from a span of exactly that
/// length, or from a stream. A short array, a span of any other length, or a stream that ends early
/// makes construction throw.
/// </summary>
internal sealed class FixedBlock : KeyMaterial {
    private readonly byte[] data = new byte[BlockSize];
    public FixedBlock(byte[] buffer, int offset) : base(false) {
        System.Array.Copy(buffer, offset, data, 0, BlockSize);
    }
    public FixedBlock(System.ReadOnlySpan<byte> source) : base(false) {
        if (source.Length != BlockSize) {
            throw new System.ArgumentException(StringTable.Get(2071036226) + BlockSize.ToString(), StringTable.Get(2071043553));
        }
        source.CopyTo(data);
    }
    public FixedBlock(System.IO.Stream input) : base(false) {
        if (BlockSize != ArrayGuard.ReadFully(input, data)) {
            throw new System.IO.EndOfStreamException(StringTable.Get(2071043484));
        }
    }
    public static readonly int BlockSize = 56;
}
