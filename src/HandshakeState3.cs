/// <summary>
/// Groups handshake values in internal fields that other code fills directly, plus a build flag and
/// two change trackers. The shared defaultEntry is created once for the whole type from 0 and
/// NumberWrapper.Two.
/// </summary>
internal sealed class HandshakeState3
{
    internal NumberWrapper Domain;
    internal ProviderWrapper Suite;
    internal Grammar Key;
    internal Pair4 Mac;
    internal TimeWrapper Primary;
    internal TimeWrapper Secondary;
    internal Grammar Certificate;
    internal ExpressionSource Extensions;
    internal ExtensionTable Listener;
    private bool isBuilt;
    private ChangeTracker firstChange;
    private ChangeTracker secondChange;

    private static readonly CertificateKeyValue defaultEntry = new CertificateKeyValue(0, NumberWrapper.Two);
}
