using Org.BouncyCastle.Math.EC.Rfc8032;

/// <summary>
/// Sizes and primitives of the Ed448 signature scheme, as the Ed448 key classes use them; the
/// package's Ed448 does the work.
/// </summary>
internal static class PrecomputedTables
{
    /// <summary>Size of a private key in bytes.</summary>
    public static readonly int ScalarLength = Ed448.SecretKeySize;

    /// <summary>Size of an encoded public key in bytes.</summary>
    public static readonly int FieldLength = Ed448.PublicKeySize;

    /// <summary>Size of a signature in bytes.</summary>
    public static readonly int afcr = Ed448.SignatureSize;

    /// <summary>Fills <paramref name="key"/> with a fresh private key.</summary>
    public static void afdc(KeyBuffer random, byte[] key) => Ed448.GeneratePrivateKey(random, key);

    /// <summary>Creates the digest that pre-hashes a message for Ed448ph.</summary>
    public static IDigest3 afdc() => Ed448.CreatePrehash();

    /// <summary>A decoded public point.</summary>
    internal sealed class WordHolder
    {
        internal readonly Ed448.PublicPoint Point;

        internal WordHolder(Ed448.PublicPoint point)
        {
            Point = point;
        }
    }
}
