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

		/// <summary>
		/// Reads the length of the next part of a partial-length body. Returns false at the end of
		/// the input; clears continueWithNext once a final (non-partial) length is read.
		/// </summary>
		private bool TryReadNextChunk()
		{
			int length = ReadBodyLength(input, out bool partial);
			if (length < 0)
			{
				return false;
			}
			continueWithNext = partial;
			remaining = (uint)length;
			return true;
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

	/// <summary>
	/// The stream itself if it is a packet reader already, else a reader over it.
	/// </summary>
	internal static PacketReader xpi(Stream input)
	{
		return input as PacketReader ?? new PacketReader(input);
	}

	/// <summary>
	/// Reads one byte; the end of the input throws.
	/// </summary>
	internal byte ReadRequiredByte()
	{
		int value = ReadByte();
		if (value < 0)
		{
			throw new EndOfStreamException();
		}
		return (byte)value;
	}

	internal byte ReadOctet()
	{
		return ReadRequiredByte();
	}

	internal byte xpn()
	{
		return ReadRequiredByte();
	}

	/// <summary>
	/// Fills the buffer; the end of the input before it is full throws.
	/// </summary>
	internal void ReadFully(Span<byte> buffer)
	{
		while (!buffer.IsEmpty)
		{
			int read = Read(buffer);
			if (read < 1)
			{
				throw new EndOfStreamException();
			}
			buffer = buffer.Slice(read);
		}
	}

	internal void ReadFully(byte[] buffer)
	{
		ReadFully(buffer.AsSpan());
	}

	internal void xpl(byte[] buffer)
	{
		ReadFully(buffer.AsSpan());
	}

	/// <summary>
	/// Everything left in the input.
	/// </summary>
	internal byte[] ReadAll()
	{
		MemoryStream output = new MemoryStream();
		CopyTo(output);
		return output.ToArray();
	}

	internal byte[] xpj()
	{
		return ReadAll();
	}

	internal byte[] ReadBytes()
	{
		return ReadAll();
	}

	/// <summary>
	/// The tag of the next packet, read ahead without consuming it; Reserved at the end of the input.
	/// </summary>
	internal PacketTag xpo()
	{
		if (!hasPeekedByte)
		{
			peekedByte = input.ReadByte();
			hasPeekedByte = true;
		}
		if (peekedByte < 0)
		{
			return PacketTag.Reserved;
		}
		int header = peekedByte & 0x3f;
		return (peekedByte & 0x40) != 0 ? (PacketTag)header : (PacketTag)(header >> 2);
	}

	/// <summary>
	/// Skips marker packets and returns the tag of the packet after them.
	/// </summary>
	internal PacketTag xpq()
	{
		PacketTag tag;
		while ((tag = xpo()) == PacketTag.Marker)
		{
			ReadPacket();
		}
		return tag;
	}

	internal ConfigEntry xpp()
	{
		return ReadPacket();
	}

	internal ConfigEntry ReadEntry()
	{
		return ReadPacket();
	}

	internal DataObject ReadObject()
	{
		return ReadPacket();
	}

	/// <summary>
	/// Reads the next packet: its header (old or new format), then its body through a stream
	/// limited to the body length, read by the packet class of its tag. Null at the end of the
	/// input.
	/// </summary>
	internal ConfigEntry ReadPacket()
	{
		int header = ReadByte();
		if (header < 0)
		{
			return null;
		}
		if ((header & 0x80) == 0)
		{
			throw new IOException("invalid header encountered");
		}
		bool newFormat = (header & 0x40) != 0;
		PacketTag tag;
		int bodyLength;
		bool partial = false;
		if (newFormat)
		{
			tag = (PacketTag)(header & 0x3f);
			bodyLength = ReadBodyLength(this, out partial);
			if (bodyLength < 0)
			{
				throw new EndOfStreamException();
			}
		}
		else
		{
			tag = (PacketTag)((header & 0x3f) >> 2);
			switch (header & 0x3)
			{
				case 0:
					bodyLength = ReadRequiredByte();
					break;
				case 1:
					bodyLength = (ReadRequiredByte() << 8) | ReadRequiredByte();
					break;
				case 2:
					bodyLength = (ReadRequiredByte() << 24) | (ReadRequiredByte() << 16) | (ReadRequiredByte() << 8) | ReadRequiredByte();
					break;
				default:
					// Indeterminate length: the body runs to the end of the input.
					bodyLength = 0;
					partial = true;
					break;
			}
		}
		PacketReader body = bodyLength == 0 && partial
			? this
			: new PacketReader(new LengthLimitedStream(this, partial, (uint)bodyLength));
		switch (tag)
		{
			case PacketTag.PublicKeyEncryptedSession:
				return new PublicKeyEncryptedPacket(body, newFormat);
			case PacketTag.Signature:
				return new PublicKeyPacket(body, newFormat);
			case PacketTag.OnePassSignature:
				return new OnePassSignaturePacket(body, newFormat);
			case PacketTag.SecretKey:
				return new SecretKeyPacket(tag, body, newFormat);
			case PacketTag.SecretSubkey:
				return new SecretSubkeyPacket(body, newFormat);
			case PacketTag.PublicKey:
				return new KeyOwner(body, newFormat);
			case PacketTag.PublicSubkey:
				return new PublicSubkeyPacket(body, newFormat);
			case PacketTag.CompressedData:
				return new EncodedDataPacket(body, newFormat);
			case PacketTag.LiteralData:
				return new LiteralDataPacket(body, newFormat);
			case PacketTag.Trust:
				return new ByteBuffer2(body, newFormat);
			case PacketTag.UserId:
				return new ByteArrayIdentifier(body, newFormat);
			case PacketTag.UserAttribute:
				return new AttributeCollection(body, newFormat);
			case PacketTag.SymmetricEncryptedIntegrityProtected:
				return new IntegrityProtectedPacket(body, newFormat);
			case PacketTag.AeadEncData:
				return new AeadEncryptedPacket(body, newFormat);
			case PacketTag.Padding:
				return new PaddingPacket(body, newFormat);
			default:
				// Packets of other tags are kept whole as unknown packets.
				return new BoxedKey(tag, body, newFormat);
		}
	}

	/// <summary>
	/// Reads a new-format body length: one byte below 192, two bytes up to 223, 255 and four
	/// bytes, or a partial length (a power of two) for 224 to 254. Returns -1 at the end of the
	/// input.
	/// </summary>
	private static int ReadBodyLength(Stream input, out bool partial)
	{
		partial = false;
		int first = input.ReadByte();
		if (first < 0)
		{
			return -1;
		}
		if (first < 192)
		{
			return first;
		}
		if (first <= 223)
		{
			return ((first - 192) << 8) + input.ReadByte() + 192;
		}
		if (first == 255)
		{
			return (input.ReadByte() << 24) | (input.ReadByte() << 16) | (input.ReadByte() << 8) | input.ReadByte();
		}
		partial = true;
		return 1 << (first & 0x1f);
	}
}
