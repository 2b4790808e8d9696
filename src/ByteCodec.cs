using System;
using System.Text;

/// <summary>
/// Hexadecimal text to bytes and back.
/// </summary>
internal static class ByteCodec
{
    /// <summary>
    /// Reads hex digit pairs. Characters that are not hex digits are skipped (the constants come
    /// from hidden-string tokens), and an odd last digit is dropped.
    /// </summary>
    public static byte[] Decode(string text)
    {
        if (text == null)
        {
            throw new ArgumentNullException(nameof(text));
        }
        byte[] buffer = new byte[text.Length / 2];
        int count = 0;
        int high = -1;
        foreach (char c in text)
        {
            int digit = HexValue(c);
            if (digit < 0)
            {
                continue;
            }
            if (high < 0)
            {
                high = digit;
            }
            else
            {
                buffer[count++] = (byte)(high << 4 | digit);
                high = -1;
            }
        }
        if (count == buffer.Length)
        {
            return buffer;
        }
        byte[] result = new byte[count];
        Array.Copy(buffer, result, count);
        return result;
    }

    public static byte[] jys(string text) => Decode(text);

    public static byte[] FromHex(string text) => Decode(text);

    public static byte[] DecodeHex(string text) => Decode(text);

    public static string ToHex(byte[] data) => ToHex(data, 0, data.Length);

    /// <summary>
    /// Lower-case hex of count bytes from offset.
    /// </summary>
    public static string ToHex(byte[] data, int offset, int count)
    {
        StringBuilder sb = new StringBuilder(count * 2);
        for (int i = offset; i < offset + count; i++)
        {
            sb.Append(data[i].ToString("x2"));
        }
        return sb.ToString();
    }

    public static string ToHexString(byte[] data, int offset, int count) => ToHex(data, offset, count);

    private static int HexValue(char c)
    {
        if (c >= '0' && c <= '9')
        {
            return c - '0';
        }
        if (c >= 'a' && c <= 'f')
        {
            return c - 'a' + 10;
        }
        if (c >= 'A' && c <= 'F')
        {
            return c - 'A' + 10;
        }
        return -1;
    }
}
