using System;

internal sealed partial class SecretKeyHolder : KeyMaterial
{
	public static readonly int KeySize = PrecomputedTables.FieldLength;

	private readonly PrecomputedTables.WordHolder words;

	public SecretKeyHolder(byte[] buffer, int offset)
		: base(false)
	{
		words = DecodeAt(buffer, offset);
	}

	public SecretKeyHolder(ReadOnlySpan<byte> buffer)
		: base(false)
	{
		// Only a span of exactly KeySize bytes is decoded; any other length throws.
		if (buffer.Length == KeySize)
		{
			words = Decode(buffer);
			return;
		}
		throw new ArgumentException("must have length " + KeySize, "buf");
	}

	public SecretKeyHolder(PrecomputedTables.WordHolder words)
		: base(false)
	{
		// The word holder is required.
		this.words = words ?? throw new ArgumentNullException("publicKeyParam");
	}
}
