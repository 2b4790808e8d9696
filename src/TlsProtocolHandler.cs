class TlsProtocolHandler : IPayloadCodec
{
    protected readonly Context context;
    protected readonly ExpressionSource source;
    protected Certificate certificate;
    protected FingerprintKey fingerprint;
    protected KeyBlobHolder keyBlob;
    protected SecretKeyHolder secretKey;
    protected CurveInfo2 curve;

    public TlsProtocolHandler(Context keyParameters, ExpressionSource cipherSeed)
    {
        // Only context and source are set here; the other fields start null.
        context = keyParameters;
        source = cipherSeed;
    }
}
