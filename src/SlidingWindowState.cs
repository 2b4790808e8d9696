internal sealed class SlidingWindowState : BlockTransformBase {
    private readonly PackedBitSet bits;
    public SlidingWindowState(int size, int capacity) {
        bits = new PackedBitSet(size, capacity);
    }
    /// <summary>
    /// Gives this state its own PackedBitSet instance instead of sharing the one in other.
    /// </summary>
    public SlidingWindowState(SlidingWindowState other) {
        bits = new PackedBitSet(other.bits);
    }
}
