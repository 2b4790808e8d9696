/*
 * Holds a KeyParser, a stream and a position; all instances share one PathBuilder made from a vqk
 * string.
 */
using System.IO;

internal sealed class EntryTable
{
    private KeyParser context;

    private int position;

    private Stream stream;

    private static readonly PathBuilder defaultIdentifier = new PathBuilder(StringTable.vqk(2071055181));
}
