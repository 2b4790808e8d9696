internal sealed partial class DigestState2 {
    private ulong offset;
    private uint flags;
    private ulong length;
    private object tag;
    private long modelId = -1L;

    /// <summary>
    /// Assign is overloaded by argument type: ulong sets offset, long sets modelId and uint sets
    /// flags. The length setter needs its own name because length is also a ulong.
    /// </summary>
    internal DigestState2(ulong offset, ulong length, uint flags, long modelId, object tag) {
        this.Assign(offset);
        this.AssignLength(length);
        this.Assign(modelId);
        this.Assign(flags);
        this.Tag = tag;
    }

    /// <summary>
    /// Offset comes from the symbol header's value, and length is the header's size times 8, so a
    /// 4-byte symbol gives 32. Flags stay 0 and modelId stays -1.
    /// </summary>
    internal DigestState2(App.Charting.ElfFile.ElfSymbolEntry symbol, object tag = null) {
        this.modelId = -1L;
        this.Assign(symbol.GetHeader().Value);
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

internal sealed partial class DigestState2 {
    /// <summary>
    /// The address of the object.
    /// </summary>
    public ulong Offset => offset;

    /// <summary>
    /// The object's length in bits.
    /// </summary>
    public ulong Length => length;

    public uint Flags => flags;

    public long ModelId => modelId;

    void Assign(ulong value) {
        offset = value;
    }

    void AssignLength(ulong value) {
        length = value;
    }

    void Assign(long value) {
        modelId = value;
    }

    void Assign(uint value) {
        flags = value;
    }
}
