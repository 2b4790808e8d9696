/*
 * A field element over the prime Modulus, stored as an array of uint limbs. A BigInteger is
 * range-checked and converted by acx.meh, the parameterless constructor takes its array from
 * ahh.myu, and the protected constructor adopts a given array. ToBigInteger rebuilds the integer
 * with FromWords, and Create goes through the checking constructor.
 */
using System;

using Org.BouncyCastle.Math;

internal sealed partial class LimbFieldElement
    : acc
{
    protected internal readonly uint[] limbs;

    public LimbFieldElement(BigInteger x)
    {
        // Rejects null, a negative boka() result, and any value equal to or above Modulus.
        if (x == null || x.boka() < 0 || x.CompareTo(Modulus) >= 0)
        {
            throw new ArgumentException(StringTable.vqk(2071067688), StringTable.vqk(2071068154));
        }
        limbs = acx.meh(x);
    }

    public LimbFieldElement()
    {
        limbs = ahh.myu();
    }

    protected internal LimbFieldElement(uint[] x)
    {
        // The given array is stored as is, not copied, so the caller must not change it
        // afterwards.
        limbs = x;
    }

    /// <summary>
    /// Modulus is parsed from a string-table text into a BigInteger with sign 1, so it is positive.
    /// </summary>
    public static readonly BigInteger Modulus = new BigInteger(1,
        ByteCodec.jys(StringTable.vqk(2071148725)));

    public override bool Equals(object obj)
    {
        return __na2802d25f83b5fad57bb1635(obj as LimbFieldElement);
    }

    public override int GetHashCode()
    {
        // Mixes the shared Modulus hash with ArrayHelper.ubt over limbs with arguments 0 and 6.
        return Modulus.GetHashCode() ^ ArrayHelper.ubt(limbs, 0, 6);
    }

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(limbs);

    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => PrimeField(Modulus, x);

    /// <summary>
    /// Going through the checking constructor means Create throws for out-of-range integers.
    /// </summary>
    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new LimbFieldElement(x);
}
