/// <summary>
/// Shared constants: a default name from the string table, a node built from that name, and the
/// sizes 5 and 6 for header and trailer.
/// </summary>
internal static class SymbolTable2
{
    internal static readonly string defaultName = StringTable.Get(2071014665);
    internal static readonly DataNode defaultKey = new DataNode(defaultName);
    internal static readonly int headerSize = 5;
    internal static readonly int trailerSize = 6;
}
