using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal abstract class CodecBase
{
    public abstract byte ReadByte();
}
