using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class UInt64Value : ValueBase
{
    private ulong value;
}
