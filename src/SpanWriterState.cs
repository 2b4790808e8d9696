/*
 * Wraps a byte stream and reads its block size and length once at construction, so later changes
 * to the stream are not reflected in these fields.
 */
using System.Buffers.Binary;
using System.Numerics;
using System.Security.Cryptography;

internal sealed class SpanWriterState : BaseWrapper
{
	private readonly IByteStream stream;
	private readonly int blockSize;
	private readonly int length;
	public SpanWriterState(IByteStream stream) : base()
	{
		this.stream = stream;
		blockSize = stream.GetBlockSize();
		length = stream.GetLength();
	}
}
