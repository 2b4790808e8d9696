/// <summary>
/// cSHAKE (NIST SP 800-185): SHAKE with a function name and a customization string, the
/// package's digest. ParallelHash and KMAC are built on it.
/// </summary>
internal class SplitSecret2 : Org.BouncyCastle.Crypto.Digests.CShakeDigest
{
    public SplitSecret2(int bitLength, byte[] functionName, byte[] customization)
        : base(bitLength, functionName, customization)
    {
    }

    public SplitSecret2(SplitSecret2 other) : base(other)
    {
    }

    /// <summary>left_encode of SP 800-185: the byte count of the value, then the value big-endian.</summary>
    internal static byte[] LeftEncode(long value)
    {
        byte n = 1;
        for (long v = value; (v >>= 8) != 0;)
            n++;
        byte[] encoded = new byte[n + 1];
        encoded[0] = n;
        for (int i = 1; i <= n; i++)
            encoded[i] = (byte)(value >> (8 * (n - i)));
        return encoded;
    }

    /// <summary>right_encode of SP 800-185: the value big-endian, then its byte count.</summary>
    internal static byte[] RightEncode(long value)
    {
        byte n = 1;
        for (long v = value; (v >>= 8) != 0;)
            n++;
        byte[] encoded = new byte[n + 1];
        encoded[n] = n;
        for (int i = 0; i < n; i++)
            encoded[i] = (byte)(value >> (8 * (n - i - 1)));
        return encoded;
    }
}
