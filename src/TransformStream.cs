/*
 * Wraps a stream so that reads pass through one buffered transform and writes through another, and
 * a null transform lets that direction go straight to the inner stream. Reads pull whole blocks
 * from the inner stream, transform them into readBuffer and hand out bytes from readPosition until
 * the buffer is spent. At end of input the last block goes through DoFinal, and readFinished stops
 * further fills. Writes transform each call's bytes into a fresh array, write the result and clear
 * the array. Seeking, length and position are not supported.
 */
using System;
using System.Buffers;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

internal sealed partial class TransformStream : Stream
{
	private readonly Stream inner;
	private readonly BufferedTransform readTransform;
	private readonly BufferedTransform writeTransform;
	private byte[] readBuffer;
	private int readPosition;
	private bool readFinished;
	public TransformStream(Stream stream, BufferedTransform readTransform, BufferedTransform writeTransform)
	{
		inner = stream;
		if (readTransform != null)
		{
			this.readTransform = readTransform;
			readBuffer = null;
		}
		if (writeTransform != null)
		{
			this.writeTransform = writeTransform;
		}
	}
	public override bool CanRead => inner.CanRead;
	public override bool CanSeek => false;
	public override bool CanWrite => inner.CanWrite;
	public override void CopyTo(Stream destination, int bufferSize)
	{
		ArrayGuard.Apply(GetSource(), destination, bufferSize);
	}
	public override Task CopyToAsync(Stream destination, int bufferSize, CancellationToken cancellationToken)
	{
		return ArrayGuard.Apply(GetSource(), destination, bufferSize, cancellationToken);
	}
	public override void Flush()
	{
		inner.Flush();
	}
	public override long Length
	{
		get
		{
			throw new NotSupportedException();
		}
	}
	public override long Position
	{
		get
		{
			throw new NotSupportedException();
		}
		set
		{
			throw new NotSupportedException();
		}
	}
	public override int Read(byte[] buffer, int offset, int count)
	{
		if (readTransform == null)
		{
			return inner.Read(buffer, offset, count);
		}
		ArrayGuard.Apply(buffer, offset, count);
		int total = 0;
		// Keeps copying until count bytes are delivered or input ends; for example, with a 16-byte
		// readBuffer at readPosition 10 and count 20, it copies 6 bytes, then refills and copies
		// the remaining 14.
		while (total < count)
		{
			// A refill is needed when nothing is buffered yet or the buffer is spent; a false
			// result means input ended, so the partial total is returned, which is 0 at end of
			// stream.
			if (((readBuffer == null || readPosition >= readBuffer.Length) && !FillReadBuffer()))
			{
				break;
			}
			int chunk = Math.Min(count - total, readBuffer.Length - readPosition);
			Array.Copy(readBuffer, readPosition, buffer, offset + total, chunk);
			readPosition += chunk;
			total += chunk;
		}
		return total;
	}
	public override int Read(Span<byte> buffer)
	{
		if (readTransform == null)
		{
			return inner.Read(buffer);
		}
		if (buffer.IsEmpty)
		{
			return 0;
		}
		int total = 0;
		while (total < buffer.Length)
		{
			if (((readBuffer == null || readPosition >= readBuffer.Length) && !FillReadBuffer()))
			{
				break;
			}
			int chunk = Math.Min(buffer.Length - total, readBuffer.Length - readPosition);
			int start;
			System.Span<byte> source = readBuffer.AsSpan(readPosition, chunk);
			ref System.Span<byte> target = ref buffer;
			start = total;
			source.CopyTo(target.Slice(start, target.Length - start));
			readPosition += chunk;
			total += chunk;
		}
		return total;
	}
	public override ValueTask<int> ReadAsync(Memory<byte> buffer, CancellationToken cancellationToken = default)
	{
		return ArrayGuard.Apply(GetSource(), buffer, cancellationToken);
	}
	public override int ReadByte()
	{
		if (readTransform == null)
		{
			return inner.ReadByte();
		}
		// At end of input this returns -1, as Stream.ReadByte expects; otherwise it returns the
		// next buffered byte and advances readPosition.
		if (((readBuffer == null || readPosition >= readBuffer.Length) && !FillReadBuffer()))
		{
			return -1;
		}
		return readBuffer[readPosition++];
	}
	public override long Seek(long offset, SeekOrigin origin)
	{
		throw new NotSupportedException();
	}
	public override void SetLength(long value)
	{
		throw new NotSupportedException();
	}
	public override void Write(byte[] buffer, int offset, int count)
	{
		if (writeTransform == null)
		{
			inner.Write(buffer, offset, count);
			return;
		}
		ArrayGuard.Apply(buffer, offset, count);
		if (count > 0)
		{
			// Output is sized by GetOutputSize for this count, and ProcessBytes reports how many
			// bytes it produced; when that is 0, nothing is written to the inner stream.
			byte[] output = new byte[writeTransform.GetOutputSize(count)];
			int written = writeTransform.ProcessBytes(buffer, offset, count, output, 0);
			if (written > 0)
			{
				try
				{
					inner.Write(output, 0, written);
				}
				finally
				{
					// The output is cleared in finally so that transformed bytes are wiped even
					// when the inner write throws.
					Array.Clear(output, 0, output.Length);
				}
			}
		}
	}
	public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
	{
		if (writeTransform == null)
		{
			return inner.WriteAsync(buffer, offset, count, cancellationToken);
		}
		ArrayGuard.Apply(buffer, offset, count);
		if (count > 0)
		{
			// Cancellation is checked before ProcessBytes, so a cancelled call leaves the
			// transform's state untouched.
			if (cancellationToken.IsCancellationRequested)
			{
				return Task.FromCanceled(cancellationToken);
			}
			byte[] output = new byte[writeTransform.GetOutputSize(count)];
			int written = writeTransform.ProcessBytes(buffer, offset, count, output, 0);
			if (written > 0)
			{
				// The output is not cleared here as it is in Write, because the asynchronous write
				// may still be reading it; it goes to ArrayGuard.Apply together with the task.
				return ArrayGuard.Apply(inner.WriteAsync(output, 0, written, cancellationToken), output);
			}
		}
		// Reached when count is 0 or nothing was produced, so a zero-length write completes even
		// when cancellation is requested.
		return Task.CompletedTask;
	}
	public override ValueTask WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default)
	{
		if (writeTransform == null)
		{
			return inner.WriteAsync(buffer, cancellationToken);
		}
		if (!buffer.IsEmpty)
		{
			if (cancellationToken.IsCancellationRequested)
			{
				return ValueTask.FromCanceled(cancellationToken);
			}
			byte[] output = new byte[writeTransform.GetOutputSize(buffer.Length)];
			int written = writeTransform.ProcessBytes(buffer.Span, output.AsSpan());
			if (written > 0)
			{
				return ArrayGuard.Apply(inner.WriteAsync(output.AsMemory(0, written), cancellationToken), output);
			}
		}
		return ValueTask.CompletedTask;
	}

	/// <summary>
	/// The stream that copies read from: this stream when reads are transformed, else the inner one.
	/// </summary>
	private Stream GetSource()
	{
		return readTransform == null ? inner : this;
	}

	/// <summary>
	/// Reads the next block from the inner stream and transforms it into readBuffer; the last block
	/// is finished off at end of input. Returns false once no more output can come.
	/// </summary>
	private bool FillReadBuffer()
	{
		if (readFinished)
		{
			return false;
		}
		readPosition = 0;
		do
		{
			// Blocks whose transform output is empty come back as null, so the loop reads again
			// until a block yields bytes or input ends.
			readBuffer = ReadAndTransformBlock();
		}
		while (!readFinished && readBuffer == null);
		return readBuffer != null;
	}

	private byte[] ReadAndTransformBlock()
	{
		int blockSize = readTransform.GetBlockSize();
		// A block size of 0 falls back to 256-byte reads; a 16-byte block size reads 16 bytes at a
		// time.
		byte[] block = new byte[blockSize == 0 ? 256 : blockSize];
		int read = 0;
		do
		{
			// Inner reads can return fewer bytes than requested, so the loop keeps reading until
			// the block is full or a read returns nothing.
			int count = inner.Read(block, read, block.Length - read);
			if (count < 1)
			{
				readFinished = true;
				break;
			}
			read += count;
		}
		while (read < block.Length);
		// Only the block cut short by end of input goes through DoFinal, with just the bytes read;
		// full blocks go through ProcessBytes whole.
		byte[] output = readFinished ? readTransform.DoFinal(block, 0, read) : readTransform.ProcessBytes(block);
		// Empty output becomes null so that FillReadBuffer treats it as no data.
		return output != null && output.Length == 0 ? null : output;
	}
}
