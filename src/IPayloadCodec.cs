using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IPayloadCodec
{
    byte[] Encode(DataNode node);
    bool IsValid(short code);
}
