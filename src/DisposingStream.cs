using System;
using System.Collections.Generic;
using System.IO;

internal sealed class DisposingStream : ForwardingStream2
{
    private readonly IResettable owner;

    internal DisposingStream(IResettable owner, Stream stream) : base(stream)
    {
        this.owner = owner ?? throw new ArgumentNullException(StringTable.vqk(2071128597));
    }

    /// <summary>
    /// The owner is reset only on explicit disposal, and before the base dispose call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            owner.Reset();
        }
        zbu(disposing);
    }
}
