/*
 * Exposes a channel as a forward-only Stream that cannot seek: reads and writes go to the channel,
 * Flush and Dispose pass through to it, and the copy and async overrides hand off to
 * ArrayGuard.las with this stream. Length, Position, Seek and SetLength throw
 * NotSupportedException.
 */
#nullable enable
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

internal sealed class ForwardingStream3 : Stream
{
	internal ForwardingStream3(SecureChannelBase channel)
	{
		this.channel = channel;
	}

	public override bool CanRead
	{
		get
		{
			return true;
		}
	}

	public override bool CanSeek
	{
		get
		{
			return false;
		}
	}

	public override bool CanWrite
	{
		get
		{
			return true;
		}
	}

	public override void CopyTo(Stream destination, int bufferSize)
	{
		ArrayGuard.las(this, destination, bufferSize);
	}

	public override Task CopyToAsync(Stream destination, int bufferSize, CancellationToken cancellationToken)
	{
		return ArrayGuard.las(this, destination, bufferSize, cancellationToken);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// The channel is released only on explicit disposal, not from a finalizer, and before
			// the base cleanup runs.
			channel.__na464bdfef1174e1b9099a670();
		}
		base.Dispose(disposing);
	}

	public override void Flush()
	{
		channel.__n32b46449a1c171dd59cc70de();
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
		return channel.__n9c5269fa342f77e037849b97(buffer, offset, count);
	}

	public override int Read(Span<byte> buffer)
	{
		return channel.__n9c5269fa342f77e037849b97(buffer);
	}

	public override ValueTask<int> ReadAsync(Memory<byte> buffer, CancellationToken cancellationToken = default(CancellationToken))
	{
		// Async reads go through ArrayGuard.las with this stream rather than straight to the
		// channel.
		return ArrayGuard.las(this, buffer, cancellationToken);
	}

	public override int ReadByte()
	{
		byte[] array = new byte[1];
		// A read of zero bytes means no more data, so -1 is returned; otherwise the one byte is
		// returned as a value from 0 to 255.
		if (channel.__n9c5269fa342f77e037849b97(array, 0, 1) > 0)
		{
			return (int)array[0];
		}
		return -1;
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
		channel.__n381c9285aa4fabc87e69372e(buffer, offset, count);
	}

	public override void Write(ReadOnlySpan<byte> buffer)
	{
		channel.__n9c5269fa342f77e037849b97(buffer);
	}

	public override ValueTask WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default(CancellationToken))
	{
		return ArrayGuard.las(this, buffer, cancellationToken);
	}

	public override void WriteByte(byte value)
	{
		// The byte is wrapped in a one-element array because the channel's write takes an array,
		// offset and count.
		byte[] array = new byte[1];
		array[0] = value;
		this.channel.__n381c9285aa4fabc87e69372e(array, 0, 1);
	}

	private readonly SecureChannelBase channel;
}
