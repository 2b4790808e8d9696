/*
 * Writes bytes into an array whose size is fixed at construction, advancing the position by each
 * byte written; the array never grows.
 */
using System;

internal sealed class BufferWriter : StreamBase
{
	private readonly byte[] buffer;

	private int position;

	public BufferWriter(int capacity)
	{
		buffer = new byte[capacity];
		position = 0;
	}

	public override void Write(byte[] data, int offset, int count)
	{
		// If the data doesn't fit, Array.Copy throws before position is advanced.
		System.Array.Copy(data, offset, buffer, position, count);
		position += count;
	}

	public override void Write(ReadOnlySpan<byte> data)
	{
		data.CopyTo(buffer.AsSpan(position));
		position += data.Length;
	}

	public override void WriteByte(byte value)
	{
		buffer[position++] = value;
	}
}
