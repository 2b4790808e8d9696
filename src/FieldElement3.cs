/*
 * Field element stored as a uint word array, with values bounded by Modulus, which is parsed from
 * the hex constant below. Equals and GetHashCode work on the words, and ToBigInteger converts them
 * back to a BigInteger.
 */
using System;

internal sealed partial class FieldElement3 : acc
{
    protected internal readonly uint[] words;

    public static readonly Org.BouncyCastle.Math.BigInteger Modulus = new Org.BouncyCastle.Math.BigInteger(1,
        ByteCodec.jys("7fffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffed"));

    public FieldElement3(Org.BouncyCastle.Math.BigInteger x) : base()
    {
        // Rejects null, negative, and any value not below Modulus, so this constructor only
        // accepts values in [0, Modulus).
        if (x == null || x.SignValue < 0 || x.CompareTo(Modulus) >= 0)
            throw new ArgumentException("value invalid for Curve25519 field element", "x");

        this.words = kg.jkl(x);
    }

    public FieldElement3() : base()
    {
        this.words = hso.bbsz(17);
    }

    protected internal FieldElement3(uint[] x) : base()
    {
        this.words = x;
    }

    public override bool Equals(object obj) => IsEqualTo(obj as FieldElement3);

    /// <summary>
    /// XORs the Modulus hash into ArrayHelper.ubt's hash of words, called with 0 and 17.
    /// </summary>
    public override int GetHashCode() => Modulus.GetHashCode() ^ ArrayHelper.ubt(words, 0, 17);

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(words);

    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => PrimeField(Modulus, x);

    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new FieldElement3(x);
}
