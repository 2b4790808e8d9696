using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed partial class PacketReader : StreamBase3
{
	private sealed partial class LengthLimitedStream : StreamBase3
	{
		private readonly Stream input;

		private bool continueWithNext;

		private uint remaining;

		internal LengthLimitedStream(Stream input, bool continueWithNext, uint remaining)
		{
			this.input = input;
			this.continueWithNext = continueWithNext;
			this.remaining = remaining;
		}

		/// <summary>
		/// Each call reads from the current chunk only while bytes remain. When the chunk is used
		/// up and continueWithNext is set, it moves on to the next chunk. It returns -1 only after
		/// the last chunk is spent. If the wrapped stream ends before the declared length is
		/// reached, this throws instead of returning a short result.
		/// </summary>
		public override int ReadByte()
		{
			do
			{
				if (remaining > 0)
				{
					int result = input.ReadByte();
					if (result < 0)
					{
						throw new EndOfStreamException(StringTable.Get(2071106337));
					}
					remaining--;
					return result;
				}
			}
			while (continueWithNext && TryReadNextChunk());
			return -1;
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			ArrayGuard.ValidateRange(buffer, offset, count);
			while (true)
			{
				if (remaining > 0)
				{
					// Clamp the request to what is left of the current chunk so no read crosses
					// the declared length. For example, count 100 with remaining 40 reads at most
					// 40 bytes. The result is whatever one underlying read delivered, so callers
					// must loop for a full buffer.
					int num = (int)((uint)count < remaining ? ((uint)count) : remaining);
					int num2 = input.Read(buffer, offset, num);
					if (num2 < 1)
					{
						throw new EndOfStreamException(StringTable.Get(2071106337));
					}
					remaining -= (uint)num2;
					return num2;
				}
				// An exhausted chunk ends the read with 0 unless another chunk follows. The loop
				// then retries with the refilled remaining count.
				if (!continueWithNext || !TryReadNextChunk())
				{
					break;
				}
			}
			return 0;
		}

		/// <summary>
		/// Same rules as the array overload: reads are clamped to the current chunk, the stream
		/// throws on a premature end, and it continues into later chunks only when continueWithNext
		/// is set.
		/// </summary>
		public override int Read(Span<byte> buffer)
		{
			while (true)
			{
				if (remaining > 0)
				{
					int length = buffer.Length;
					// With a 100-byte span and 40 bytes remaining, only the first 40 bytes of the
					// span are offered to the wrapped stream.
					int num = (int)((uint)length < remaining ? ((uint)length) : remaining);
					int num2 = input.Read(buffer.Slice(0, num));
					if (num2 < 1)
					{
						throw new EndOfStreamException(StringTable.Get(2071106337));
					}
					remaining -= (uint)num2;
					return num2;
				}
				if (!continueWithNext || !TryReadNextChunk())
				{
					break;
				}
			}
			return 0;
		}
	}

	private readonly Stream input;

	private bool hasPeekedByte;

	private int peekedByte;

	public PacketReader(Stream input)
		: base()
	{
		this.input = input;
	}

	/// <summary>
	/// A pending peeked byte is handed out once and then cleared. Without a pending byte, reads go
	/// straight to the wrapped stream.
	/// </summary>
	public override int ReadByte()
	{
		if (hasPeekedByte)
		{
			hasPeekedByte = false;
			return peekedByte;
		}
		return input.ReadByte();
	}

	/// <summary>
	/// While a peeked byte is pending, this returns at most that single byte even if count is
	/// larger, so callers must keep reading for the rest.
	/// </summary>
	public override int Read(byte[] buffer, int offset, int count)
	{
		if (!hasPeekedByte)
		{
			return input.Read(buffer, offset, count);
		}
		ArrayGuard.ValidateRange(buffer, offset, count);
		// A negative peeked value stands for end of input. It returns 0 and keeps the flag set, so
		// every later read also reports the end.
		if (peekedByte < 0)
		{
			return 0;
		}
		buffer[offset] = (byte)peekedByte;
		hasPeekedByte = false;
		return 1;
	}

	public override int Read(Span<byte> buffer)
	{
		if (!hasPeekedByte)
		{
			return input.Read(buffer);
		}
		// A peeked end of input keeps the flag set, so this and all later reads return 0.
		if (peekedByte < 0)
		{
			return 0;
		}
		buffer[0] = (byte)peekedByte;
		hasPeekedByte = false;
		return 1;
	}

	/// <summary>
	/// The reader owns the wrapped stream and disposes it along with itself.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			input.Dispose();
		}
		base.Dispose(disposing);
	}
}
