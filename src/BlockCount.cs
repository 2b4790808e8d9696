/// <summary>
/// Counts read from ASN.1 integers.
/// </summary>
internal static class BlockCount
{
    /// <summary>
    /// The value as an int; a value that does not fit throws.
    /// </summary>
    internal static int ayet(Org.BouncyCastle.Math.BigInteger value)
    {
        if (value.BitLength > 31)
        {
            throw new System.ArithmeticException("BigInteger out of int range");
        }
        return value.IntValue;
    }
}
