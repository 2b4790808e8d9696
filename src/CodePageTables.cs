using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class CodePageTables
{
    private static readonly Dictionary<int, byte[]> encodeTable;
    private static readonly Dictionary<int, byte[]> decodeTable;
    private static readonly UnicodeEncoding encoding;
}
