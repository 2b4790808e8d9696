/// <summary>
/// How a log is written: as text, as a .tar.gz archive, chosen by the file's ending (SaveAs), as
/// text with the virtual channels (Export), or as JSON.
/// </summary>
public enum WriteMode
{
    None,
    PlainText,
    Archive,
    SaveAs,
    Export,
    Json
}
