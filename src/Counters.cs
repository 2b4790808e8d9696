using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// Declared volatile so that reads on other threads see the latest write. This does not make
/// increments atomic.
/// </summary>
internal static class Counters
{
    private static volatile int created;
    private static volatile int released;
}
