/// <summary>
/// The text a Cursor3 walks.
/// </summary>
internal sealed class TextSource
{
}
