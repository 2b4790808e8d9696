using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal partial class DefaultProvider : DataSource2
{
    public static readonly DefaultProvider Default = new DefaultProvider(DataSource2.izq);
}
