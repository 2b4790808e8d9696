/// <summary>
/// Holds a fixed-width bit cursor: bit and byte positions, a buffered word and a mask for the
/// width.
/// </summary>
internal static class BitCodecs {
    private struct BitWindow {
        private readonly int bitCount;
        private readonly uint mask;
        private int bitPosition;
        private int bytePosition;
        private uint buffer;
        internal BitWindow(int bitCount) {
            this.bitCount = bitCount;
            // For example, bitCount 5 gives mask 31, the low five bits.
            mask = (1u << bitCount) - 1u;
            bitPosition = 0;
            bytePosition = 0;
            buffer = 0u;
        }
    }
}
