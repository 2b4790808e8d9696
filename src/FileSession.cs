/*
 * Holds a parser, an offset and a stream, with path strings shared by every instance.
 */
using System.IO;

internal sealed class FileSession
{
	private KeyParser source;

	private int offset;

	private Stream stream;

	private static readonly PathBuilder paths = new PathBuilder(StringTable.Get(2071055119));
}
