using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal class KeyedCipherBase : KeyMaterial
{
    internal KeyedCipherBase(bool flag, ej parameters) : base(flag)
    {
        this.parameters = parameters;
    }

    private readonly ej parameters;
}
