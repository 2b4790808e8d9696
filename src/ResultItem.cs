using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed partial class ResultItem : CodecBase
{
    private Frame frame;
    private string text;
    private bool handled;
}
