using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class Callbacks
{
    /// <summary>
    /// One shared static delegate. Assigning it replaces any earlier handler instead of adding to
    /// it.
    /// </summary>
    public static Action<Connection, SignalGroup, Dictionary<string, double>, Dictionary<string, long>, Dictionary<string, string>> onComplete;
}
