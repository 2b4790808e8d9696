/*
 * Holds exactly 56 key bytes in its own array, read from a KeyBuffer, copied from an array offset
 * or a span, or read from a stream. A span of another length throws ArgumentException; a stream
 * ending early throws EndOfStreamException.
 */
using System;
using System.IO;

internal sealed class FixedLengthKey : KeyMaterial
{
	public static readonly int KeyLength = 56;

	public static readonly int DefaultLength = 56;

	private readonly byte[] data = new byte[KeyLength];

	public FixedLengthKey(KeyBuffer buffer)
		: base(true)
	{
		KeyReader.Read(buffer, data);
	}

	public FixedLengthKey(byte[] buffer, int offset)
		: base(true)
	{
		Array.Copy(buffer, offset, data, 0, KeyLength);
	}

	public FixedLengthKey(ReadOnlySpan<byte> buffer)
		: base(true)
	{
		if (buffer.Length != KeyLength)
		{
			throw new ArgumentException("must have length " + KeyLength, "buf");
		}
		buffer.CopyTo(data);
	}

	public FixedLengthKey(Stream input)
		: base(true)
	{
		if (KeyLength != ArrayGuard.ReadFully(input, data))
		{
			throw new EndOfStreamException("EOF encountered in middle of BigInteger encoding.");
		}
	}
}
