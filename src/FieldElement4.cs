/*
 * Represents a value below the modulus Q as six 32-bit words. The BigInteger constructor rejects
 * null, negative values and values equal to or above Q. The word-array constructor keeps the given
 * array without checks. Equality is delegated to EqualsElement, and the hash mixes Q's hash with
 * the six words.
 */
using System;

internal sealed class FieldElement4 : FieldElementBase
{
	public static readonly Org.BouncyCastle.Math.BigInteger Q = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.Decode(StringTable.Get(2071135875)));

	protected internal readonly uint[] words;

	public FieldElement4(Org.BouncyCastle.Math.BigInteger value)
	{
		if (value == null || value.GetSign() < 0 || value.CompareTo(Q) >= 0)
		{
			throw new ArgumentException(StringTable.Get(2071068058), StringTable.Get(2071068084));
		}
		// Six 32-bit words of a 192-bit field.
		words = ToWords32(value, 6);
	}

	public FieldElement4()
	{
		words = new uint[6];
	}

	/// <summary>
	/// Stores the caller's own array, so later changes to that array show through in this element.
	/// </summary>
	protected internal FieldElement4(uint[] words)
	{
		this.words = words;
	}

	public override bool Equals(object obj)
	{
		return this.EqualsElement(obj as FieldElement4);
	}

	public override int GetHashCode()
	{
		return Q.GetHashCode() ^ ArrayHelper.ComputeHash(words, 0, 6);
	}

	public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(words);

	protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => PrimeField(Q, x);

	protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new FieldElement4(x);
}
