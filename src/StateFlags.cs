using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class StateFlags
{
    public bool isLocked;
    public bool isDirty;
    public bool isActive;
}
