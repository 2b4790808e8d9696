/*
 * Holds a value below Modulus as a uint array built by fad.aixe. Equality goes through
 * __nf8747cafc1f80ed5d6f15fb7, and the hash combines the modulus hash with ArrayHelper.ubt over
 * the words. ToBigInteger converts back through FromWords.
 */
using System;
using Org.BouncyCastle.Math;

internal sealed partial class ScalarFieldElement : acc
{
    protected internal readonly uint[] words;

    /// <summary>
    /// Throws ArgumentException for null, for any x whose boka() is below 0, and for any value not
    /// below Modulus, so every element made here is in range.
    /// </summary>
    public ScalarFieldElement(BigInteger x)
    {
        if (x == null || x.boka() < 0 || x.CompareTo(Modulus) >= 0)
        {
            throw new ArgumentException(StringTable.vqk(2071068512), StringTable.vqk(2071068466));
        }
        words = fad.aixe(x);
    }

    public ScalarFieldElement()
    {
        words = WordFactory.afbz();
    }

    /// <summary>
    /// Stores the caller's array directly, so later writes to that array change this element.
    /// </summary>
    protected internal ScalarFieldElement(uint[] words)
    {
        this.words = words;
    }

    /// <summary>
    /// Static and set once per type, before any instance exists, which lets the constructor compare
    /// against it.
    /// </summary>
    public static readonly BigInteger Modulus = new BigInteger(1, ByteCodec.jys(StringTable.vqk(2071191110)));

    public override bool Equals(object obj)
    {
        // Any object that is not a ScalarFieldElement becomes null before reaching the comparison
        // helper.
        return __nf8747cafc1f80ed5d6f15fb7(obj as ScalarFieldElement);
    }

    public override int GetHashCode()
    {
        return Modulus.GetHashCode() ^ ArrayHelper.ubt(words, 0, 8);
    }

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(words);

    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => PrimeField(Modulus, x);

    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new ScalarFieldElement(x);
}
