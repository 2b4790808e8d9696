using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class Frame
{
    private byte kind;
    private int length;
    private CodecBase codec;
}
