using System.Text;

/// <summary>
/// Strings to bytes: one byte a character (the low 8 bits), or UTF-8 where asked.
/// </summary>
internal static class Transcoder
{
    public static byte[] GetBytes(string text)
    {
        byte[] bytes = new byte[text.Length];
        for (int i = 0; i < text.Length; i++)
        {
            bytes[i] = (byte)text[i];
        }
        return bytes;
    }

    public static byte[] Decode(string text) => GetBytes(text);

    /// <summary>
    /// UTF-8 bytes (a literal-data file name) as a string.
    /// </summary>
    public static string Decode(byte[] bytes) => Encoding.UTF8.GetString(bytes);

    public static byte[] ammo(string text) => GetBytes(text);

    public static byte[] ammp(string text) => GetBytes(text);

    public static byte[] Encode(string text) => Encoding.UTF8.GetBytes(text);
}
