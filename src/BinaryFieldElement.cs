/*
 * Holds an element of a binary field as four 64-bit words. The BigInteger constructor checks the
 * value and splits it into words, the parameterless constructor gives all-zero words, and the
 * array constructor keeps the caller's array itself, so later writes to that array show through.
 * Hashing reads the same words, ToBigInteger joins them back, and Lift hands a BigInteger to
 * BinaryField.
 */
using System;
using Org.BouncyCastle.Math;

internal sealed partial class BinaryFieldElement : FieldElementBase
{
    protected internal readonly ulong[] Words;

    public BinaryFieldElement(BigInteger x)
    {
        // A value of up to 239 bits fits in four 64-bit words (256 bits), which leaves the top 17
        // bits of the last word clear. A null or negative value is rejected with the same
        // exception.
        if (x == null || x.GetSignValue() < 0 || x.GetBitLength() > 239)
            throw new ArgumentException(StringTable.Lookup(2071066638), StringTable.Lookup(2071067098));
        // Four 64-bit words (the 32-bit helper of the same obfuscated name does not fit).
        Words = ToWords64(x, 4);
    }

    public BinaryFieldElement()
    {
        Words = new ulong[4];
    }

    protected internal BinaryFieldElement(ulong[] words)
    {
        Words = words;
    }

    public override bool Equals(object obj)
    {
        return EqualsElement(obj as BinaryFieldElement);
    }

    public override int GetHashCode()
    {
        // The hash is built only from the four words that hold the value, so elements with equal
        // words always hash equally.
        return 23900158 ^ ArrayHelper.HashRange(Words, 0, 4);
    }

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(Words);

    /// <summary>
    /// The first argument, 239, matches the bit bound that the BigInteger constructor enforces.
    /// </summary>
    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => BinaryField(239, 158, 0, 0, x);

    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new BinaryFieldElement(x);
}
