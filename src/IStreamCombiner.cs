using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IStreamCombiner
{
    void Combine(Stream first, Stream second, long firstLength, long secondLength, IProgressReporter progress);
}
