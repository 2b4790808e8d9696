using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Open must come before any read and Close after the last one. ReadBits takes the bit count, mask
/// and shift as separate arguments.
/// </summary>
internal interface IBitReader
{
    void Open(Stream stream);
    void Close();
    byte ReadByte(int count);
    uint ReadBits(int count, uint mask, uint shift);
}
