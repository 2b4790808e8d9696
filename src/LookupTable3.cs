/// <summary>
/// Struct holding a table of 2^bits entries; for example, bits 4 gives 16.
/// </summary>
internal readonly struct LookupTable3 {
    private readonly TableEntry[] entries;
    private readonly int bits;
    public LookupTable3(int bits) {
        this.bits = bits;
        entries = new TableEntry[1 << bits];
    }
}
