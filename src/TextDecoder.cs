using System.Text;

/// <summary>
/// Turns a user id string into its UTF-8 bytes.
/// </summary>
internal static class TextDecoder
{
    internal static byte[] Decode(string text)
    {
        return Encoding.UTF8.GetBytes(text);
    }
}
