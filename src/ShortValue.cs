using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class ShortValue : ValueBase
{
    private short value;
}
