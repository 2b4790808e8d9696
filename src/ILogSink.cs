using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface ILogSink
{
    string Name { get; set; }
    void SetLevel(LogLevel level);
    void Attach(LogTarget target);
}
