using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class State
{
    private int index;
    private int count;
    private uint a;
    private uint b;
    private uint c;
    private uint d;
}
