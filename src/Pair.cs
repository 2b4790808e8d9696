using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed partial class Pair : CodecBase
{
    private int first;
    private int second;

    /// <summary>The kind code of this record in a Frame; the codes are this runtime's own.</summary>
    public override byte ReadByte()
    {
        return 2;
    }
}
