/*
 * Holds an Ed448 public point wrapped in a WordHolder, taken from KeySize bytes at an offset, from
 * a span of exactly KeySize bytes, or from a ready WordHolder. Both byte paths run the bytes
 * through BouncyCastle's partial Ed448 public-key validation and throw ArgumentException when it
 * returns null. A span of the wrong length is refused before decoding, and a null WordHolder
 * throws ArgumentNullException.
 */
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
		this.words = words ?? throw new ArgumentNullException("publicKeyParam");
	}

	private static PrecomputedTables.WordHolder DecodeAt(byte[] buffer, int offset)
	{
		Org.BouncyCastle.Math.EC.Rfc8032.Ed448.PublicPoint point = Org.BouncyCastle.Math.EC.Rfc8032.Ed448.ValidatePublicKeyPartialExport(buffer, offset);
		if (point == null)
			throw new ArgumentException("invalid public key");
		return new PrecomputedTables.WordHolder(point);
	}

	private static PrecomputedTables.WordHolder Decode(ReadOnlySpan<byte> buffer)
	{
		Org.BouncyCastle.Math.EC.Rfc8032.Ed448.PublicPoint point = Org.BouncyCastle.Math.EC.Rfc8032.Ed448.ValidatePublicKeyPartialExport(buffer);
		if (point == null)
			throw new ArgumentException("invalid public key");
		return new PrecomputedTables.WordHolder(point);
	}
}
