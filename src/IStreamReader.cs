using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IStreamReader
{
    void Open(Stream stream);
    void Attach(Stream stream);
    StreamReaderState GetReader();
}
