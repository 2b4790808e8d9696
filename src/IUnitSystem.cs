using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// The self-referencing constraint requires each unit system to be a struct naming itself. That
/// keeps descriptors of different systems from mixing at compile time.
/// </summary>
internal interface IUnitSystem<T> : IUnitProvider where T : struct, IUnitSystem<T>
{
    IUnitDescriptor<T> GetUnit2();
}
