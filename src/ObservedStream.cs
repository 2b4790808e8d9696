/*
 * Passes reads and writes through to an inner stream and shows the bytes to optional observers.
 * The read observer sees what was actually read, after the read; the write observer sees what is
 * about to be written, before it reaches the inner stream. Either observer may be null, which
 * turns that side into a plain pass-through. The stream cannot seek, and it owns the inner stream,
 * disposing it along with itself. Copying and asynchronous reads are routed through ArrayGuard.las
 * with ajzr().
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

internal sealed partial class ObservedStream : Stream
{
	private readonly Stream inner;

	private readonly BlockTransformBase readObserver;

	private readonly BlockTransformBase writeObserver;

	public override bool CanRead => inner.CanRead;

	/// <summary>
	/// Reported false even over a seekable inner stream; Length, Position, Seek and SetLength all
	/// throw.
	/// </summary>
	public override bool CanSeek => false;

	public override bool CanWrite => inner.CanWrite;

	public override long Length => throw new NotSupportedException();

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

	public ObservedStream(Stream inner, BlockTransformBase readObserver, BlockTransformBase writeObserver)
	{
		this.inner = inner;
		this.readObserver = readObserver;
		this.writeObserver = writeObserver;
	}

	public override void CopyTo(Stream destination, int bufferSize)
	{
		ArrayGuard.las(ajzr(), destination, bufferSize);
	}

	public override Task CopyToAsync(Stream destination, int bufferSize, CancellationToken cancellationToken)
	{
		return ArrayGuard.las(ajzr(), destination, bufferSize, cancellationToken);
	}

	public override void Flush()
	{
		inner.Flush();
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		int num = inner.Read(buffer, offset, count);
		// Only the num bytes returned are observed, not count. A zero-byte read at end of stream
		// reaches no observer.
		if (readObserver != null && num > 0)
		{
			readObserver.Read(buffer, offset, num);
		}
		return num;
	}

	public override int Read(Span<byte> buffer)
	{
		int num = inner.Read(buffer);
		if (readObserver != null && num > 0)
		{
			readObserver.Read((ReadOnlySpan<byte>)buffer.Slice(0, num));
		}
		return num;
	}

	public override ValueTask<int> ReadAsync(Memory<byte> buffer, CancellationToken cancellationToken = default(CancellationToken))
	{
		return ArrayGuard.las(ajzr(), buffer, cancellationToken);
	}

	public override int ReadByte()
	{
		int num = inner.ReadByte();
		// End of stream (-1) is not observed. Single bytes go to the observer's Write rather than
		// Read.
		if (readObserver != null && num >= 0)
		{
			readObserver.Write((byte)num);
		}
		return num;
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
		if (writeObserver != null)
		{
			ArrayGuard.las(buffer, offset, count);
			if (count > 0)
			{
				writeObserver.Read(buffer, offset, count);
			}
		}
		inner.Write(buffer, offset, count);
	}

	public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
	{
		if (writeObserver != null)
		{
			ArrayGuard.las(buffer, offset, count);
			if (count > 0)
			{
				// Cancellation is checked before observing, so the observer never sees bytes that
				// are not handed to the inner stream.
				if (cancellationToken.IsCancellationRequested)
				{
					return Task.FromCanceled(cancellationToken);
				}
				writeObserver.Read(buffer, offset, count);
			}
		}
		// The observer has already seen the bytes here, even if the inner write later fails.
		return inner.WriteAsync(buffer, offset, count, cancellationToken);
	}

	public override void Write(ReadOnlySpan<byte> buffer)
	{
		if (writeObserver != null && !buffer.IsEmpty)
		{
			writeObserver.Read(buffer);
		}
		inner.Write(buffer);
	}

	public override ValueTask WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default(CancellationToken))
	{
		if (writeObserver != null && !buffer.IsEmpty)
		{
			if (cancellationToken.IsCancellationRequested)
			{
				return ValueTask.FromCanceled(cancellationToken);
			}
			writeObserver.Read(buffer.Span);
		}
		return inner.WriteAsync(buffer, cancellationToken);
	}

	public override void WriteByte(byte value)
	{
		if (writeObserver != null)
		{
			writeObserver.Write(value);
		}
		inner.WriteByte(value);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			inner.Dispose();
		}
		base.Dispose(disposing);
	}
}
