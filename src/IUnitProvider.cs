using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

public interface IUnitProvider
{
    string DisplayName { get; }
    IDisplayable GetUnit();
}
