using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IChecksum
{
    int Compute(byte[] data, int length);
    int Compute(byte[] data);
}
