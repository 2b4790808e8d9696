using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal static class AsciiBytesHolder
{
    /// <summary>
    /// Encoding.ASCII replaces any character above 0x7F with '?', giving one byte per character.
    /// </summary>
    private static readonly byte[] asciiBytes = System.Text.Encoding.ASCII.GetBytes(StringTable.Get(2071063329));
}
