using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Extends IBitReader, so every writer also supports Open, Close and the read methods.
/// </summary>
internal interface IBitWriter : IBitReader
{
    void WriteBits(uint value, uint count, uint mask, uint shift);
    uint WriteAll(uint[] values);
    void WriteBit(uint value);
}
