using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal sealed class WaitHandleWrapper : WaitHandle
{
    public WaitHandleWrapper(IntPtr handle)
    {
        // With ownsHandle false, disposing this wrapper does not close the native handle; its
        // owner still has to close it.
        this.SafeWaitHandle = new SafeWaitHandle(handle, false);
    }
}
