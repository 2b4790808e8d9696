using System;

internal class Pbkdf2
{
	/// <summary>
	/// The first three bytes as a big-endian number.
	/// </summary>
	internal static int ReadUInt24(byte[] bytes)
	{
		return (bytes[0] << 16) | (bytes[1] << 8) | bytes[2];
	}

	/// <summary>
	/// <paramref name="count"/> little-endian 32-bit words read from <paramref name="off"/>.
	/// </summary>
	internal static uint[] bnpa(byte[] bytes, int off, int count)
	{
		uint[] words = new uint[count];
		for (int i = 0; i < count; i++)
		{
			words[i] = System.Buffers.Binary.BinaryPrimitives.ReadUInt32LittleEndian(bytes.AsSpan(off + 4 * i, 4));
		}
		return words;
	}

	/// <summary>
	/// Two bytes at <paramref name="off"/> as a little-endian number.
	/// </summary>
	internal static int ReadUInt16(byte[] bytes, int off)
	{
		return bytes[off] | (bytes[off + 1] << 8);
	}
}
