using Org.BouncyCastle.Utilities.Encoders;

/// <summary>
/// Hexadecimal decoding of the constants in the crypto files (curve parameters, tables).
/// </summary>
internal static class ByteCodec
{
    internal static byte[] Decode(string hex)
    {
        return Hex.Decode(hex);
    }

    internal static byte[] DecodeHex(string hex)
    {
        return Hex.Decode(hex);
    }

    internal static byte[] FromHex(string hex)
    {
        return Hex.Decode(hex);
    }

    internal static byte[] jys(string hex)
    {
        return Hex.Decode(hex);
    }
}
