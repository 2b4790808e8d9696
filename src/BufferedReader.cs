/// <summary>
/// Wraps the stream in an flp and records its GetSize result at construction; both buffers start
/// null.
/// </summary>
internal sealed class BufferedReader : IStreamProcessor
{
	private flp _source;
	private int _size;
	private byte[] _firstBuffer;
	private byte[] _secondBuffer;
	private int _offset;

	public BufferedReader(IByteStream stream)
	{
		_source = new flp(stream);
		_size = stream.GetSize();
	}
}
