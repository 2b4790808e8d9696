using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class Crc16Tables
{
    private static readonly uint[] table;
    private static readonly uint[] reflectedTable;
}
