/*
 * Wraps a stream through StreamWrapperBase2 and calls ajys(36) in both constructors. Its nested
 * writer gathers small writes in a caller-supplied buffer and passes full loads to the output in
 * single calls.
 */
using System;
using System.IO;

internal sealed class Guard2 : StreamWrapperBase2
{
	public Guard2(Stream stream) : base(stream)
	{
		ajys(36);
	}

	public Guard2(Stream stream, int bufferSize, bool leaveOpen) : base(stream, bufferSize, leaveOpen)
	{
		ajys(36);
	}

	private sealed class BufferedChunkWriter : StreamBase
	{
		private byte[] _buffer;
		private int _count;
		private readonly LeaveOpenStream _output;

		internal BufferedChunkWriter(Stream stream, byte[] buffer)
		{
			_buffer = buffer;
			_count = 0;
			_output = LeaveOpenStream.srf(stream, StringTable.vqk(2071181315), true);
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			ArrayGuard.las(buffer, offset, count);
			Write(new ReadOnlySpan<byte>(buffer, offset, count));
		}

		/// <summary>
		/// After every call _count stays below capacity. With capacity 8, _count 3 and a 5-byte
		/// write, free is 5, which is not less than 5, so the 3 buffered bytes and the 5 new bytes
		/// go out in one call and _count becomes 0.
		/// </summary>
		public override void Write(ReadOnlySpan<byte> data)
		{
			int capacity = _buffer.Length;
			int free = capacity - _count;
			if (data.Length < free)
			{
				data.CopyTo(_buffer.AsSpan(_count));
				_count += data.Length;
				return;
			}

			if (_count > 0)
			{
				DefaultProvider.nzj(_output, new ReadOnlySpan<byte>(_buffer, 0, _count), data.Slice(0, free));
				data = data.Slice(free);
			}

			// Whole capacity-sized chunks bypass the buffer; with capacity 8 and 20 bytes left,
			// two 8-byte writes go out and 4 bytes stay buffered.
			while (data.Length >= capacity)
			{
				DefaultProvider.nzj(_output, data.Slice(0, capacity));
				data = data.Slice(capacity);
			}

			data.CopyTo(_buffer);
			_count = data.Length;
		}

		public override void WriteByte(byte value)
		{
			// Flushes the moment the buffer fills, so on entry _count is always below the buffer
			// length and this index stays in range.
			_buffer[_count++] = value;
			if (_count == _buffer.Length)
			{
				DefaultProvider.nzj(_output, _buffer, 0, _count);
				_count = 0;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Writes out pending bytes before _output is disposed, so a final partial buffer
				// still reaches the stream.
				if (_count != 0)
				{
					DefaultProvider.nzj(_output, _buffer, 0, _count);
					_count = 0;
				}
				_output.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
