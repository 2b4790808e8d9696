using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Comparison and equality are declared on the interface, so values with different units can be
/// compared through GetBase.
/// </summary>
internal interface IUnitValue : IComparable<IUnitValue>, IEquatable<IUnitValue>
{
    double GetValue();
    double GetValue(IDisplayable unit);
    double GetBase();
    IDisplayable Unit { get; }
}
