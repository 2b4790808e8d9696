using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using IxroTec.UI.Eldevo;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal sealed partial class ResponseCache : fiw
{
    public ResponseCache(efm connection, ImageHeader header, btb settings, System.EventHandler onChanged, System.EventHandler<bun> onReceived, System.EventHandler<es> onStatus) : base(connection, header)
    {
        this.ayht((HandlerTable)new gso());
        if (onChanged != null)
        {
            this.ayht(onChanged);
        }
        if (onReceived != null)
        {
            this.npo(onReceived);
        }
        if (onStatus != null)
        {
            this.npo(onStatus);
        }
        daf.yiv(this, settings, header);
    }

    public string Version
    {
        get
        {
            // The dictionary is its own lock, so writers to headersByCommand must take the same
            // lock.
            lock (this.headersByCommand)
            {
                ExtendedHeader entry;
                if (this.headersByCommand.TryGetValue(XcpCommand.GetVersion, out entry))
                {
                    return string.Format("v{...}", new object[]
                    {
                        ((p)entry).P,
                        ((p)entry).c
                    });
                }
                // The result is empty until a GetVersion response has been stored.
                return string.Empty;
            }
        }
    }

    public override void Dispose()
    {
        // The handlers are dropped before base disposal so no event reaches them while the object
        // is being torn down.
        this.receivedHandler = null;
        this.statusHandler = null;
        base.Dispose();
        // The same object is locked before it is cleared, so concurrent users of it are serialized
        // with the clear.
        lock (this.bnbt())
        {
            this.bnbt().bmaz();
        }
    }

    private static ILog Log = LogManager.GetLogger(typeof(ResponseCache));

    private readonly object syncRoot = new object();

    private bool initialized;

    private volatile bool closing;

    private bool busy;

    private Dictionary<XcpCommand, ExtendedHeader> headersByCommand = new Dictionary<XcpCommand, ExtendedHeader>();

    private EventHandler<bun> receivedHandler;

    private EventHandler<es> statusHandler;

    private string statusText = string.Empty;

    public Dictionary<ushort, l> entriesById;

    private sealed class OwnerHolder
    {
        public FileEntry owner;
    }
}
