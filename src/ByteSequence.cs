using Org.BouncyCastle.Math;
using Org.BouncyCastle.Utilities;

/// <summary>
/// Integer helpers of the key classes: inverses modulo an odd modulus and fixed-length unsigned
/// encodings.
/// </summary>
internal static class ByteSequence
{
    /// <summary>
    /// The inverse of x modulo the odd modulus m.
    /// </summary>
    internal static BigInteger zuq(BigInteger m, BigInteger x)
    {
        return BigIntegers.ModOddInverse(m, x);
    }

    /// <summary>
    /// The unsigned big-endian bytes of the value, left-padded with zeros to the length.
    /// </summary>
    internal static byte[] ToFixedLength(int length, BigInteger value)
    {
        return BigIntegers.AsUnsignedByteArray(length, value);
    }
}
