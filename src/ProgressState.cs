using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class ProgressState
{
    private int value;
    private bool done;
}
