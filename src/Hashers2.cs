using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class Hashers2
{
    public static IKeyDeriver2 hasher;
}
