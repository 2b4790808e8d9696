using System;

/// <summary>
/// All three collaborators are required, so a null argument fails at construction rather than on
/// first use.
/// </summary>
internal sealed class CertificateFile
    : AdapterBase
{
    private readonly ConnectionContext2 context;
    private readonly ProviderWrapper provider;
    private readonly ChangeTracker tracker;

    public CertificateFile(ConnectionContext2 context, ProviderWrapper provider, ChangeTracker tracker)
    {
        this.context = context ?? throw new ArgumentNullException(StringTable.Get(2071109757));
        this.provider = provider ?? throw new ArgumentNullException(StringTable.Get(2071109736));
        this.tracker = tracker ?? throw new ArgumentNullException(StringTable.Get(2071109735));
    }

    /// <summary>
    /// The certificate the object is, or null when it is something else (CertificateReference
    /// then tries it as a tagged public-key or attribute certificate).
    /// </summary>
    public static CertificateFile FromObject(AdapterBase source)
    {
        return source as CertificateFile;
    }

    /// <summary>
    /// Not cached: every read goes to the context's current version.
    /// </summary>
    public int Version => context.Version;

    public Grammar GetIssuer()
    {
        return context.Issuer;
    }

    public NumberWrapper GetSerialNumber()
    {
        return context.SerialNumber;
    }
}
