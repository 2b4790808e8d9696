using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;

/// <summary>
/// v, kdfParameters and context are required. The remaining parts may be null.
/// </summary>
internal sealed class ValidationContext : AdapterBase
{
    private readonly NumberWrapper V;
    private readonly ProviderWrapper W;
    private readonly Grammar PrivateKey;
    private readonly Pair4 Curve;
    private readonly Grammar PublicKey;
    private readonly ExpressionSource KdfParameters;
    private readonly ExtensionTable Param;
    private readonly ChangeTracker Context;
    public ValidationContext(
        NumberWrapper    v,
        ProviderWrapper  w,
        Grammar privateKey,
        Pair4            curve,
        Grammar publicKey,
        ExpressionSource kdfParameters,
        ExtensionTable param,
        ChangeTracker context)
    {
        this.V = v ?? throw new System.ArgumentNullException(nameof(v));
        this.W = w;
        this.PrivateKey = privateKey;
        this.Curve = curve;
        this.PublicKey = publicKey;
        this.KdfParameters = kdfParameters ?? throw new System.ArgumentNullException(nameof(kdfParameters));
        this.Param = param;
        this.Context = context ?? throw new System.ArgumentNullException(nameof(context));
    }
}
