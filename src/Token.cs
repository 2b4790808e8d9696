using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal struct Token
{
    private uint value;
}
