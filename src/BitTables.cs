using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class BitTables
{
    private static readonly uint[] masks;
    private static readonly int[] shifts;
}
