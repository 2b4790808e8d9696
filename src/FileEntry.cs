/// <summary>
/// A file operation of the service log: the file and what happened to it.
/// </summary>
internal sealed class FileEntry : TransportBase
{
    public string FileName;

    public string Action;

    protected override string GetText()
    {
        return FileName + "," + Action;
    }
}
