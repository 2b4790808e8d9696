using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Transform returns an IByteBuffer, not a byte[], so callers can keep combining the result through
/// Apply.
/// </summary>
internal interface IDataTransform : IServiceBase
{
    IByteBuffer Transform(Owner owner, byte[] data);
}
