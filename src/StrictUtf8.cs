/*
 * Keeps one UTF-8 encoding that writes no byte order mark and throws on invalid bytes.
 */
using System.Buffers;
using System.Text;

internal static class StrictUtf8
{
    private static readonly UTF8Encoding encoding = new UTF8Encoding(false, true);
}
