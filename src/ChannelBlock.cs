using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class ChannelBlock : BlockBase
{
    private byte[] data;
    private Category.Item[][] items;
}
