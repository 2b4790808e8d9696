/*
 * Represents an integer modulo the fixed Modulus, stored as an array of uint words. The checked
 * constructor converts a BigInteger to words, and ToBigInteger converts them back. Hashing mixes
 * the modulus hash with the first eight words.
 */
using System;
using Org.BouncyCastle.Math;

internal sealed partial class ModularFieldElement : ModularElementBase
{
    public static readonly BigInteger Modulus = new BigInteger(1, ByteCodec.Decode(StringTable.Get(2071137993)));

    protected internal readonly uint[] words;

    public ModularFieldElement(BigInteger value)
    {
        // A null, a negative number, or a value of Modulus or more throws ArgumentException, so an
        // element built here is already reduced.
        if (value == null || value.GetSign() < 0 || value.CompareTo(Modulus) >= 0)
        {
            throw new ArgumentException(StringTable.Get(2071067298), StringTable.Get(2071067260));
        }
        words = WordConverter.FromBigInteger(value);
    }

    public ModularFieldElement()
    {
        words = WordFactory.Create();
    }

    /// <summary>
    /// Stores the caller's array itself, so later changes to it show in this element. The array
    /// must hold at least the eight words that GetHashCode reads.
    /// </summary>
    protected internal ModularFieldElement(uint[] words)
    {
        this.words = words;
    }

    public override bool Equals(object obj) => EqualsElement(obj as ModularFieldElement);

    public override int GetHashCode() => Modulus.GetHashCode() ^ ArrayHelper.GetHashCode(words, 0, 8);

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(words);

    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => PrimeField(Modulus, x);

    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new ModularFieldElement(x);
}
