using System.Globalization;

/// <summary>
/// Writes a byte count in the largest binary unit (B, KB, MB, GB, TB) that keeps it at 1 or more.
/// </summary>
internal static class SizeFormatter
{
    private static readonly string[] Units = { "B", "KB", "MB", "GB", "TB" };

    public static string Format(long bytes, string format)
    {
        double size = bytes;
        int unit = 0;
        while (size >= 1024d && unit < Units.Length - 1)
        {
            size /= 1024d;
            unit++;
        }
        return size.ToString(format, CultureInfo.InvariantCulture) + " " + Units[unit];
    }
}
