using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IBlockEncoder
{
    byte[] GetHeader();
    Stream Encode(ServiceCode code, int index, byte[] key, Stream input, int length);
    Stream Encode(ServiceCode code, int index, byte[] key, Stream input);
}
