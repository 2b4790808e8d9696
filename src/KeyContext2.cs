using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;

internal sealed class KeyContext2 : AdapterBase
{
    private readonly ProtocolParameters PrivateKey;
    private readonly ProviderWrapper PublicKey;
    private readonly ChangeTracker Context;
    public KeyContext2(
        ProtocolParameters privateKey,
        ProviderWrapper    publicKey,
        ChangeTracker context)
    {
        // The three arguments are checked in order, so the exception names the first null one.
        this.PrivateKey = privateKey ?? throw new System.ArgumentNullException(nameof(privateKey));
        this.PublicKey = publicKey ?? throw new System.ArgumentNullException(nameof(publicKey));
        this.Context = context ?? throw new System.ArgumentNullException(nameof(context));
    }
}
