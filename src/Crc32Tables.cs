using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// readonly fixes only the array reference. The table entries can still be overwritten, and every
/// user of the table would see the change.
/// </summary>
internal sealed class Crc32Tables
{
    internal static readonly uint[] table;
    private static readonly uint[] reflectedTable;
    private static readonly uint[] shiftTable;
}
