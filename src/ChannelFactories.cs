using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed partial class ChannelFactories : IFactory
{
    public static IFactory primary;
    public static IFactory secondary;
}
