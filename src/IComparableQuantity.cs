using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Equals2 is named so that it does not clash with object.Equals. Ordering is compared through the
/// interface, not through T.
/// </summary>
internal interface IComparableQuantity<T>
{
    T GetValue();
    T GetDefault();
    bool IsZero();
    bool IsEmpty();
    bool Equals2(T other);
    bool IsLessThan(IComparableQuantity<T> other);
    bool IsGreaterThan(IComparableQuantity<T> other);
}
