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

    /// <summary>Size of the code in bytes: the engine's output size.</summary>
    public override int GetBlockSize() => bits.ntd();
}
