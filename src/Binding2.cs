using System;

/// <summary>
/// Certificate store built from either a header or an entry. Exactly one of them is set, and
/// neither may be null.
/// </summary>
internal sealed class Binding2 : AdapterBase, ICertificateStore
{
    private readonly HeaderInfo header;
    private readonly EntryInfo entry;
    public Binding2(HeaderInfo header)
    {
        this.header = header ?? throw new ArgumentNullException(StringTable.Get(2071191741));
    }
    public Binding2(EntryInfo entry)
    {
        this.entry = entry ?? throw new ArgumentNullException(StringTable.Get(2071191720));
    }
}
