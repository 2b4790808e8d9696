/*
 * Stores the parts of a signature key parameter set; only algorithmIdentifier is required, and the
 * remaining arguments are kept as given or wrapped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;

internal sealed class SignatureParameters : AdapterBase
{
    private readonly PairedBinding AlgorithmIdentifier;
    private readonly NumberWrapper PrivateKey;
    private readonly Projection Curve;
    private readonly Item3 X;
    private readonly TextValue2 PublicKey;
    private readonly Item3 KdfParameters;
    public SignatureParameters(
        PairedBinding  algorithmIdentifier,
        Org.BouncyCastle.Math.BigInteger d,
        Projection     curve,
        Item3          x,
        string         publicKey,
        Item3          kdfParameters)
    {
        this.AlgorithmIdentifier = algorithmIdentifier
            ?? throw new System.ArgumentNullException(nameof(algorithmIdentifier));
        // A null d stays null; otherwise it is wrapped in NumberWrapper, as publicKey is in
        // TextValue2 with true.
        this.PrivateKey = d == null ? null : new NumberWrapper(d);
        this.X = x;
        this.PublicKey = publicKey == null ? null : new TextValue2(publicKey, true);
        // curve, x and kdfParameters are stored without checks.
        this.Curve = curve;
        this.KdfParameters = kdfParameters;
    }
}
