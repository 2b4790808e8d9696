using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal struct SplitSecret : IByteArrayWriter
{
	private readonly uint _mask;
	private readonly uint _maskedLength;
	public readonly byte[] Payload;

	public SplitSecret(long length, byte[] payload)
	{
		// The length has to fit in an unsigned 32-bit value, 0 to 4294967295, because it is stored
		// as a uint.
		if (length > 4294967295L || length < 0L)
		{
			throw new ArgumentOutOfRangeException();
		}
		if (payload == null)
		{
			throw new ArgumentNullException();
		}
		// A fresh random mask per instance means the plain length is never held in a field.
		_mask = BitConverter.ToUInt32(RandomNumberGenerator.GetBytes(4), 0);
		// Length 10 with mask 3 is stored as 9; XOR with the same mask gives 10 back.
		_maskedLength = (uint)(length ^ _mask);
		Payload = payload;
	}

	/// <summary>Checks that <paramref name="count"/> bytes from <paramref name="position"/> lie within the length.</summary>
	private void CheckRange(long position, long count)
	{
		long length = _maskedLength ^ _mask;
		if (position < 0L || count < 0L || position + count > length)
		{
			throw new ArgumentOutOfRangeException(nameof(position));
		}
	}

	public void WriteByte(long position, byte value)
	{
		CheckRange(position, 1L);
		Payload[position] = value;
	}

	public byte[] ReadBytes(long position, int count)
	{
		CheckRange(position, count);
		byte[] result = new byte[count];
		Array.Copy(Payload, position, result, 0L, count);
		return result;
	}

	public void Read(long position, Span<byte> buffer)
	{
		CheckRange(position, buffer.Length);
		new ReadOnlySpan<byte>(Payload, (int)position, buffer.Length).CopyTo(buffer);
	}

	public void Write(long position, ReadOnlySpan<byte> data)
	{
		CheckRange(position, data.Length);
		data.CopyTo(new Span<byte>(Payload, (int)position, data.Length));
	}
}
