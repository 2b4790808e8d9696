/*
 * Holds a value below Modulus as a uint array built by ezm.aiuu. Equality goes through
 * __n9f069672d8bb29b2c069b544, and the hash mixes the modulus hash with ArrayHelper.ubt over the
 * words. ToBigInteger converts back through FromWords.
 */
using System;
using Org.BouncyCastle.Math;

internal sealed partial class PrimeFieldElement2 : acc
{
    protected internal readonly uint[] words;

    /// <summary>
    /// Rejects null, any x whose boka() is below 0, and anything at or above Modulus, so every
    /// element built this way lies in range.
    /// </summary>
    public PrimeFieldElement2(BigInteger x)
    {
        if (x == null || x.boka() < 0 || x.CompareTo(Modulus) >= 0)
        {
            throw new ArgumentException(StringTable.vqk(2071067774), StringTable.vqk(2071067656));
        }
        words = ezm.aiuu(x);
    }

    public PrimeFieldElement2()
    {
        words = bov.rrz();
    }

    /// <summary>
    /// Keeps the given array itself rather than a copy, so the caller must not change it
    /// afterwards.
    /// </summary>
    protected internal PrimeFieldElement2(uint[] words)
    {
        this.words = words;
    }

    /// <summary>
    /// As a static field, Modulus is set before the first element is built, so the range check in
    /// the constructor can rely on it.
    /// </summary>
    public static readonly BigInteger Modulus = new BigInteger(1, ByteCodec.jys(StringTable.vqk(2071149745)));

    public override bool Equals(object obj)
    {
        // as gives null for any other type, so the comparison helper receives null in that case.
        return __n9f069672d8bb29b2c069b544(obj as PrimeFieldElement2);
    }

    public override int GetHashCode()
    {
        return Modulus.GetHashCode() ^ ArrayHelper.ubt(words, 0, 5);
    }

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(words);

    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => PrimeField(Modulus, x);

    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new PrimeFieldElement2(x);
}
