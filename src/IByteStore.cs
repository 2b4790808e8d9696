using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Extends IByteArrayWriter, so every store also offers positional byte read and write.
/// </summary>
internal interface IByteStore : IByteArrayWriter
{
    bool IsOpen();
    long Write(long position, byte value, bool flag);
    void Fill(long position, long count, byte value);
    void WriteSingle(long position, float value);
    void WriteDouble(long position, double value);
}
