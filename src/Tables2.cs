using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class Tables2
{
    private static readonly uint[] table;
}
