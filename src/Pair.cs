using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed partial class Pair : CodecBase
{
    private int first;
    private int second;
}
