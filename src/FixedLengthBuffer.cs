/*
 * Holds a block of exactly BlockLength bytes, filled from a key buffer, an array slice, a span or
 * a stream; every constructor leaves secretKey null.
 */
#nullable enable
using System;
using System.IO;

internal sealed class FixedLengthBuffer : KeyMaterial
{
	public FixedLengthBuffer(KeyBuffer keyBuffer) : base(true)
	{
		secretKey = null;
		PrecomputedTables.afdc(keyBuffer, data);
	}

	public FixedLengthBuffer(byte[] b, int offset) : base(true)
	{
		secretKey = null;
		// Copies BlockLength bytes starting at offset; Array.Copy throws if b holds fewer than
		// offset + BlockLength bytes.
		Array.Copy(b, offset, data, 0, BlockLength);
	}

	public FixedLengthBuffer(ReadOnlySpan<byte> b) : base(true)
	{
		secretKey = null;
		if (b.Length != BlockLength)
		{
			throw new ArgumentException("digest requires exactly " + BlockLength.ToString(), "b");
		}
		b.CopyTo(data);
	}

	public FixedLengthBuffer(Stream stream) : base(true)
	{
		secretKey = null;
		// las reports how many bytes it read into data, so a short stream that leaves the block
		// partly filled is rejected.
		if (BlockLength != ArrayGuard.las(stream, data))
		{
			throw new EndOfStreamException("EOF encountered in middle of digest");
		}
	}

	public static readonly int BlockLength = PrecomputedTables.ScalarLength;

	public static readonly int TagLength = PrecomputedTables.afcr;

	/// <summary>
	/// Sized from the static BlockLength, which is initialised before any instance exists.
	/// </summary>
	private readonly byte[] data = new byte[BlockLength];

	private SecretKeyHolder? secretKey;
}
