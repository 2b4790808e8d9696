using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

public interface IDisplayable
{
    string DisplayName { get; }
    IUnitProvider CompuType { get; }
    Func<double, double> To1UnitFunc { get; }
    Func<double, double> From1UnitFunc { get; }
    string GetDisplayText();
    string GetDisplayName();
    IUnitProvider GetUnitProvider();
}
