using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class IntPtrBox : ValueBase
{
    private nint value;
}
