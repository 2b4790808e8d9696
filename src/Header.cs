using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class Header
{
    private short major;
    private short minor;
    private short build;
    private string name;
    private string description;
    private TimeSpan offset;
}
