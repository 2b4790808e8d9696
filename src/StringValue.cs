using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed partial class StringValue : CodecBase
{
    private string value;
}
