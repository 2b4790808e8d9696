using System.Text;

/// <summary>
/// Turns UTF-8 bytes (a literal-data file name) into a string.
/// </summary>
internal static class Transcoder
{
    internal static string Decode(byte[] bytes)
    {
        return Encoding.UTF8.GetString(bytes);
    }
}
