using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class Item2
{
    public int id;
    public string name;
}
