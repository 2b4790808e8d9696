using System.Collections.Generic;
using System.Text;

/// <summary>
/// Hidden strings; their table is not shipped and is not decoded here: each accessor returns a
/// neutral token made of the table and the id, so that keys built from them stay distinct.
/// </summary>
internal static class TextTables2
{
    private static readonly Dictionary<int, byte[]> encodeTable;
    private static readonly Dictionary<int, byte[]> decodeTable;
    private static readonly UnicodeEncoding encoding;

    public static string Get(long id)
    {
        return "T2_" + id;
    }

    public static string azbv(long id)
    {
        return Get(id);
    }

    public static string Decode(long id)
    {
        return Get(id);
    }
}
