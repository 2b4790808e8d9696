/*
 * Holds a readable stream with a start offset, a count and a buffer; construction fails with an
 * ArgumentException when the stream cannot be read.
 */
using System;

internal sealed class ChunkReader
{
	private readonly System.IO.Stream stream;
	private readonly int start;
	private readonly int count;
	private readonly byte[] buffer;
	private ChunkReader(System.IO.Stream stream, int start, int count, byte[] buffer)
	{
		if (!stream.CanRead)
		{
			throw new ArgumentException(StringTable.Get(2071167724), StringTable.Get(2071170466));
		}
		this.stream = stream;
		this.start = start;
		this.count = count;
		this.buffer = buffer;
	}
}
