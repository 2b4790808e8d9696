using Org.BouncyCastle.Crypto;

/// <summary>
/// Base of the password-based key generators, with the three ways a password becomes bytes.
/// </summary>
internal abstract class BaseWrapper
{
    /// <summary>PKCS#5: each character as one byte (its low eight bits).</summary>
    public static byte[] EncodeFirst(char[] password) => PbeParametersGenerator.Pkcs5PasswordToBytes(password);

    /// <summary>PKCS#5 with UTF-8: the password's UTF-8 bytes.</summary>
    public static byte[] EncodeSecond(char[] password) => PbeParametersGenerator.Pkcs5PasswordToUtf8Bytes(password);

    /// <summary>PKCS#12: big-endian UTF-16 with two zero bytes at the end.</summary>
    public static byte[] EncodeThird(char[] password) => PbeParametersGenerator.Pkcs12PasswordToBytes(password);
}
