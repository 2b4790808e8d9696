/// <summary>
/// Describes one entry by a required data node, an optional FileInfo and an integer index. A null
/// node throws ArgumentNullException.
/// </summary>
internal sealed class FileEntry3 : IDefinitionProvider, IDefinition, IStreamSource2 {
    private readonly DataNode node;
    private readonly System.IO.FileInfo file;
    private readonly int index;
    public FileEntry3(DataNode node, System.IO.FileInfo file, int index) {
        this.node = node ?? throw new System.ArgumentNullException(StringTable.Get(2071119856));
        this.file = file;
        this.index = index;
    }
}
