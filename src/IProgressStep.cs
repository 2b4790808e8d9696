using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// TResult is covariant and T is contravariant, so a step can be used where a more general result
/// or a more specific input is expected.
/// </summary>
internal interface IProgressStep<out TResult, in T> : IProgress<T>
{
    TResult Execute(T value);
}
