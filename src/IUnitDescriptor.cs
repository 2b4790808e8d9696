using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IUnitDescriptor<T> : IDisplayable where T : struct, IUnitSystem<T>
{
    IUnitSystem<T> GetSystem();
}
