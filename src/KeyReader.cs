/// <summary>
/// Generates X448 private keys; the package's X448 does the work.
/// </summary>
internal static class KeyReader
{
    public static void Read(KeyBuffer random, byte[] key) => Org.BouncyCastle.Math.EC.Rfc7748.X448.GeneratePrivateKey(random, key);
}
