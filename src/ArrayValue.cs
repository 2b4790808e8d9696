using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class ArrayValue : ValueBase
{
    private Array value;
}
