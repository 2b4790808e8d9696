using Org.BouncyCastle.Math;

/// <summary>
/// Members the curve and key files call on the package's BigInteger under names it lacks.
/// </summary>
internal static class BigIntegerExtensions
{
    extension(BigInteger)
    {
        internal static BigInteger bhjv => BigInteger.Zero;

        internal static BigInteger bhjw => BigInteger.One;

        internal static BigInteger bhkc => BigInteger.ValueOf(7);

        internal static BigInteger FromInt32(int value) => BigInteger.ValueOf(value);
    }

    extension(BigInteger value)
    {
        internal int boka() => value.SignValue;

        internal int GetSign() => value.SignValue;

        internal int GetSignValue() => value.SignValue;

        internal int GetBitLength() => value.BitLength;

        internal string bojg(int radix) => value.ToString(radix);
    }
}
