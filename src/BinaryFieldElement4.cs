/*
 * Represents an element of a 113-bit binary field as an array of 64-bit words. An element can be
 * built from a non-negative BigInteger, from the default factory array, or from an existing array.
 * Equality and hashing work on those words, and the base-class hooks turn BigIntegers back into
 * field elements.
 */
using System;

internal sealed partial class BinaryFieldElement4
	: FieldElementBase
{
	protected internal readonly ulong[] Words;

    public BinaryFieldElement4(
		Org.BouncyCastle.Math.BigInteger x)
	{
		// Only values from 0 up to 113 bits are accepted. For example, 2^113 has BitLength 114 and
		// is rejected, as is any negative value.
		if (x == null || x.SignValue < 0 || x.BitLength > 113)
			throw new ArgumentException("value invalid for SecT113R1FieldElement", "x");

		Words = FieldEncoder.FromBigInteger(x);
	}

	public BinaryFieldElement4()
	{
		Words = DefaultFieldFactory.Create();
	}

	/// <summary>
	/// The caller's array becomes the element's storage without a copy, so later writes to that
	/// array change this element.
	/// </summary>
	protected internal BinaryFieldElement4(ulong[] x)
    {
        Words = x;
    }

    public override bool Equals(object obj)
    {
        BinaryFieldElement4 self = this;

        return self.EqualsElement(obj as BinaryFieldElement4);
    }

    public override int GetHashCode()
    {
        BinaryFieldElement4 self = this;

        // Hashes words 0 and 1 only. Two 64-bit words give 128 bits, which is enough to hold all
        // 113 bits.
        return 113009 ^ ArrayHelper.ComputeHash(self.Words, 0, 2);
    }

	public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(Words);

	protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => BinaryField(113, 9, 0, 0, x);

	protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new BinaryFieldElement4(x);
}
