using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class Wrapper3 : NodeBase
{
    private ValueBase inner;
}
