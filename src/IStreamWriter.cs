using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IStreamWriter
{
    void Write(IKeyDeriver deriver);
    void Write(IServiceBase service);
    void Write(Descriptor descriptor);
    void Write(Stream stream);
    void Flush();
    void Copy(IServiceBase service);
    void Copy(Descriptor descriptor);
    void Copy(Stream stream);
    void Flush(Stream stream);
}
