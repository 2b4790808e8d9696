using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IByteArrayWriter
{
    void WriteByte(long position, byte value);
    byte[] ReadBytes(long position, int count);
    void Read(long position, Span<byte> buffer);
    void Write(long position, ReadOnlySpan<byte> data);
}
