using System.Security.Cryptography;

/// <summary>
/// A cryptographically strong source of random bytes.
/// </summary>
internal class KeyBuffer
{
    internal virtual void NextBytes(byte[] buffer)
    {
        RandomNumberGenerator.Fill(buffer);
    }

    /// <summary>
    /// A new array of the given length filled from the source.
    /// </summary>
    internal static byte[] NextBytes(KeyBuffer random, int length)
    {
        byte[] result = new byte[length];
        random.NextBytes(result);
        return result;
    }
}
