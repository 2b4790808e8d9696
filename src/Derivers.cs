using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class Derivers
{
    public static IKeyDeriver2 deriver;
}
