using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Derives from IDisposable, so holders should dispose it. UpdateByte takes ref so it can change
/// the caller's byte.
/// </summary>
internal interface IByteReader : IDisposable
{
    void TryGetByte(int index, out byte value);
    void UpdateByte(int index, ref byte value);
}
