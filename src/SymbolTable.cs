/// <summary>
/// Holds 256 counters and the number of source blocks needed to cover 768 bytes.
/// </summary>
internal sealed class SymbolTable {
    private readonly PoolSettings settings;
    private readonly int blockCount;
    private readonly BlockSource source;
    internal readonly int[] counts = new int[256];
    public SymbolTable(PoolSettings settings) {
        this.settings = settings;
        source = settings.GetBlockSource();
        // Rounds up, so a block size of 100 gives 8.
        blockCount = (768 + source.GetBlockSize() - 1) / source.GetBlockSize();
    }
}
