/// <summary>
/// Keeps a map from integer type to byte array, built through the nested Builder. The constructor
/// and GetChunks share the stored dictionary itself, not a copy.
/// </summary>
internal sealed class ChunkStore : KeyInfo {
    private System.Collections.Generic.IDictionary<int, byte[]> chunks;
    private ChunkStore(System.Collections.Generic.IDictionary<int, byte[]> chunks) {
        this.chunks = chunks;
    }
    public sealed class Builder {
        private System.Collections.Generic.Dictionary<int, byte[]> chunks;
        public Builder() {
            chunks = new System.Collections.Generic.Dictionary<int, byte[]>();
        }
        public Builder(System.Collections.Generic.IDictionary<int, byte[]> source) {
            // Copies the source entries into a new dictionary, so later changes to the source
            // don't reach the builder. A null source throws ArgumentNullException.
            chunks = new System.Collections.Generic.Dictionary<int, byte[]>(source);
        }
    }

    /// <summary>The parameters by type.</summary>
    internal System.Collections.Generic.IDictionary<int, byte[]> GetChunks() => chunks;
}
