internal sealed partial class DigestState2 {
    private ulong offset;
    private uint flags;
    private ulong length;
    private object tag;
    /// <summary>
    /// -1 means no model is assigned.
    /// </summary>
    private long modelId = -1L;

    internal DigestState2(ulong offset, ulong length, uint flags, long modelId, object tag) {
        this.Assign(offset);
        this.AssignLength(length);
        this.Assign(modelId);
        this.Assign(flags);
        this.Tag = tag;
    }

    internal DigestState2(App.Charting.ElfFile.ElfSymbolEntry symbol, object tag = null) {
        // Symbol-based states never carry a model id.
        this.modelId = -1L;
        this.Assign(symbol.GetHeader().Value);
        // Symbol size is multiplied by 8, so the length is held in bits: a 4-byte symbol gives 32.
        this.AssignLength(symbol.GetHeader().GetSize() * 8UL);
        this.Tag = tag;
    }
    public object Tag {
        get {
            return this.tag;
        }
        set {
            this.tag = value;
        }
    }
}
