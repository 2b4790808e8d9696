/// <summary>
/// Holds one shared PathBuilder plus a parser, an index and a stream for each instance.
/// </summary>
internal sealed class ItemSource
{
    private static readonly PathBuilder path = new PathBuilder(StringTable.vqk(2070988849));
    private KeyParser parser;
    private int index;
    private System.IO.Stream stream;
}
