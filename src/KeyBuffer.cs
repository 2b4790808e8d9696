using Org.BouncyCastle.Security;

/// <summary>
/// Secure random source of the crypto code: the package's SecureRandom, drawing from the system's
/// generator unless a subclass supplies its own bytes.
/// </summary>
internal class KeyBuffer : SecureRandom
{
    public KeyBuffer()
    {
    }

    protected KeyBuffer(CounterStreamBase generator) : base(generator)
    {
    }

    /// <summary>Returns <paramref name="length"/> fresh bytes drawn from <paramref name="random"/>.</summary>
    public static byte[] NextBytes(SecureRandom random, int length) => GetNextBytes(random, length);
}
