using System.Collections.Generic;

internal sealed partial class NameIndexTable
{
    /// <summary>
    /// Built once, when the type is first used.
    /// </summary>
    private static readonly IDictionary<string, int> indices = bafo();

    /// <summary>
    /// ISO/IEC 9796-2 trailer of each digest, by the package's algorithm name.
    /// </summary>
    private static IDictionary<string, int> bafo()
    {
        return new Dictionary<string, int>
        {
            { "RIPEMD128", 0x32CC },
            { "RIPEMD160", 0x31CC },
            { "SHA-1", 0x33CC },
            { "SHA-224", 0x38CC },
            { "SHA-256", 0x34CC },
            { "SHA-384", 0x36CC },
            { "SHA-512", 0x35CC },
            { "SHA-512/224", 0x39CC },
            { "SHA-512/256", 0x3ACC },
            { "Whirlpool", 0x37CC },
        };
    }

    private static string NameOf(IByteStream digest)
    {
        return digest is Org.BouncyCastle.Crypto.IDigest named ? named.AlgorithmName : string.Empty;
    }

    /// <summary>Trailer of the digest; the digest must have one.</summary>
    public static int bafo(IByteStream digest) => indices[NameOf(digest)];

    public static int GetTrailer(IByteStream digest) => bafo(digest);

    public static int GetLength(IByteStream digest) => bafo(digest);

    /// <summary>True when the digest has no trailer of its own.</summary>
    public static bool bnod(IByteStream digest) => !indices.ContainsKey(NameOf(digest));

    public static bool IsUnsupported(IByteStream digest) => bnod(digest);

    public static bool IsStreaming(IByteStream digest) => bnod(digest);
}
