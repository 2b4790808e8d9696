using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IDataWriter
{
    void Write(byte[] data);
    void WriteAt(long position, byte[] data);
}
