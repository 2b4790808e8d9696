/*
 * Holds a binary-field element of at most 163 bits as ulong words, built from a range-checked
 * BigInteger, from a fresh word array, or from words passed in.
 */
using System;
using Org.BouncyCastle.Math;

internal sealed partial class BinaryFieldElement3 : FieldElementBase
{
    protected internal readonly ulong[] Words;

    public BinaryFieldElement3(BigInteger x)
    {
        // Null, negative and too-wide values are rejected; for example, 2^163 has bit length 164
        // and throws.
        if (x == null || x.SignValue < 0 || x.BitLength > 163)
            throw new ArgumentException(StringTable.Get(2071067436), StringTable.Get(2071066872));

        Words = BinaryField163.FromBigInteger(x);
    }

    public BinaryFieldElement3()
    {
        Words = WordArray.Create();
    }

    protected internal BinaryFieldElement3(ulong[] words)
    {
        // The given array itself is stored, not a copy.
        Words = words;
    }

    public override bool Equals(object obj)
    {
        return IsEqualTo(obj as BinaryFieldElement3);
    }

    public override int GetHashCode()
    {
        // Hashes three words starting at index 0, which is 192 bits and enough for 163.
        return 163763 ^ ArrayHelper.HashCode(Words, 0, 3);
    }

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(Words);

    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => BinaryField(163, 3, 6, 7, x);

    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new BinaryFieldElement3(x);
}
