/*
 * Wraps a given stream in a chunked stream of the given buffer size, keeps it beside a node, and
 * disposes the wrapper on Dispose.
 */
using System;
using System.IO;

internal sealed partial class CipherStreamHolder : IDisposable
{
	private readonly DataNode _node;
	private readonly Stream _stream;

	public CipherStreamHolder(DataNode node, Stream stream, int bufferSize)
	{
		_node = node;
		_stream = new ChunkedStream(stream, bufferSize);
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	private void Dispose(bool disposing)
	{
		if (disposing)
		{
			_stream.Dispose();
		}
	}
}
