using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal abstract class KeyedDecoderBase : KeyMaterial
{
    internal KeyedDecoderBase(bool flag, Channel2 parameters) : base(flag)
    {
        this.parameters = parameters;
    }

    private readonly Channel2 parameters;
}
