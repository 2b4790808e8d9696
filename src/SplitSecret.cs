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
}
