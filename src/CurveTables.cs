using System.Collections.Generic;

internal static class CurveTables
{
    private static readonly Org.BouncyCastle.Math.BigInteger MinusOne = Org.BouncyCastle.Math.BigInteger.One.Negate();
    private static readonly Org.BouncyCastle.Math.BigInteger MinusTwo = Org.BouncyCastle.Math.BigInteger.Two.Negate();
    private static readonly Org.BouncyCastle.Math.BigInteger MinusThree = Org.BouncyCastle.Math.BigInteger.Three.Negate();
    private static readonly Org.BouncyCastle.Math.BigInteger Four = Org.BouncyCastle.Math.BigInteger.Four;
    private static readonly string Label = StringTable.Get(2071064869);
    /// <summary>
    /// Only odd indexes hold entries, and even slots are null, so lookups must use odd indexes.
    /// Points and ExtendedPoints are each 16 long.
    /// </summary>
    public static readonly BigIntegerPair[] Points = new BigIntegerPair[] { null, new BigIntegerPair(Org.BouncyCastle.Math.BigInteger.One, Org.BouncyCastle.Math.BigInteger.Zero), null, new BigIntegerPair(MinusThree, MinusOne), null, new BigIntegerPair(MinusOne, MinusOne), null, new BigIntegerPair(Org.BouncyCastle.Math.BigInteger.One, MinusOne), null, new BigIntegerPair(MinusOne, Org.BouncyCastle.Math.BigInteger.One), null, new BigIntegerPair(Org.BouncyCastle.Math.BigInteger.One, Org.BouncyCastle.Math.BigInteger.One), null, new BigIntegerPair(Org.BouncyCastle.Math.BigInteger.Three, Org.BouncyCastle.Math.BigInteger.One), null, new BigIntegerPair(MinusOne, Org.BouncyCastle.Math.BigInteger.Zero) };
    public static readonly sbyte[][] Signs = new sbyte[][] { null, new sbyte[] { 1 }, null, new sbyte[] { -1, 0, 1 }, null, new sbyte[] { 1, 0, 1 }, null, new sbyte[] { -1, 0, 0, 1 } };
    public static readonly BigIntegerPair[] ExtendedPoints = new BigIntegerPair[] { null, new BigIntegerPair(Org.BouncyCastle.Math.BigInteger.One, Org.BouncyCastle.Math.BigInteger.Zero), null, new BigIntegerPair(MinusThree, Org.BouncyCastle.Math.BigInteger.One), null, new BigIntegerPair(MinusOne, Org.BouncyCastle.Math.BigInteger.One), null, new BigIntegerPair(Org.BouncyCastle.Math.BigInteger.One, Org.BouncyCastle.Math.BigInteger.One), null, new BigIntegerPair(MinusOne, MinusOne), null, new BigIntegerPair(Org.BouncyCastle.Math.BigInteger.One, MinusOne), null, new BigIntegerPair(Org.BouncyCastle.Math.BigInteger.Three, MinusOne), null, new BigIntegerPair(MinusOne, Org.BouncyCastle.Math.BigInteger.Zero) };
    /// <summary>
    /// Matches Signs except in the last entry, which ends in -1 instead of 1.
    /// </summary>
    public static readonly sbyte[][] ExtendedSigns = new sbyte[][] { null, new sbyte[] { 1 }, null, new sbyte[] { -1, 0, 1 }, null, new sbyte[] { 1, 0, 1 }, null, new sbyte[] { -1, 0, 0, -1 } };
    private sealed class PointTriple : DataBlock
    {
        private readonly Org.BouncyCastle.Math.BigInteger x;
        private readonly Org.BouncyCastle.Math.BigInteger y;
        private readonly Org.BouncyCastle.Math.BigInteger z;
        internal PointTriple(Org.BouncyCastle.Math.BigInteger x, Org.BouncyCastle.Math.BigInteger y, Org.BouncyCastle.Math.BigInteger z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
    private sealed class DigitEntry : ITransformer
    {
        private readonly BinaryCurve curve;
        private readonly sbyte digit;
        private readonly bool flag;
        internal DigitEntry(BinaryCurve curve, sbyte digit, bool flag)
        {
            this.curve = curve;
            this.digit = digit;
            this.flag = flag;
        }
    }
}
