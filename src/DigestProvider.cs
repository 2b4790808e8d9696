/// <summary>
/// The provider a ClientSession or ServerSession holds; the files call none of its members.
/// </summary>
internal class DigestProvider
{
    /// <summary>The default AES engine (the counter-mode stream of DigestBase2.SecondaryDigest).</summary>
    internal static Org.BouncyCastle.Crypto.IBlockCipher CreateDefault() => new Org.BouncyCastle.Crypto.Engines.AesEngine();
}
