/// <summary>
/// Hexadecimal text to bytes and back.
/// </summary>
internal static class ByteCodec
{
    public static byte[] Decode(string hex) => Org.BouncyCastle.Utilities.Encoders.Hex.Decode(hex);
}
