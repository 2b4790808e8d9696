using System;
using Org.BouncyCastle.Crypto.Digests;

/// <summary>
/// An extendable-output (SHAKE) digest of the given security strength, 128 or 256 bits.
/// </summary>
internal sealed class Guard
{
    private readonly ShakeDigest digest;

    internal Guard(int bitLength)
    {
        digest = new ShakeDigest(bitLength);
    }

    internal ShakeDigest GetDigest()
    {
        return digest;
    }

    /// <summary>
    /// Throws ArgumentNullException naming the argument when the value is null.
    /// </summary>
    internal static void NotNull(object value, string name)
    {
        if (value == null)
        {
            throw new ArgumentNullException(name);
        }
    }
}
