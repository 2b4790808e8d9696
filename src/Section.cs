using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class Section
{
    private Counter[] counters;
    private int index;
    private string name;
    private int size;
    private byte flags;
    private ProgressState[] states;
}
