using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Unit is redeclared with new to give the typed descriptor. Through IUnitValue the same object
/// shows the untyped IDisplayable.
/// </summary>
internal interface IMeasure<T> : IUnitValue, IComparable<IUnitValue>, IEquatable<IUnitValue>, IComparable<IMeasure<T>>, IEquatable<IMeasure<T>> where T : struct, IUnitSystem<T>
{
    new IUnitDescriptor<T> Unit { get; }
    double Convert(IUnitDescriptor<T> unit);
    IMeasure<T> GetMeasure(IUnitDescriptor<T> unit);
}
