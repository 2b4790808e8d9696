using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class Cursor3
{
    private TextSource source;
    private int position;
    private int line;
    private int column;
}
