internal sealed partial class MetadataReader
{
    private ProtocolState state;
    private readonly LookupCache cache = new LookupCache();

    public MetadataReader()
    {
        this.state = new ProtocolState();
    }

    /// <summary>
    /// Sets up the protocol state from the adapter first, with two agto values and then agtp. It
    /// then passes a CertificateSummary of the adapter to kwg, and last copies extensions into the
    /// cache.
    /// </summary>
    public MetadataReader(VersionedReaderAdapter adapter)
    {
        this.state = new ProtocolState();
        this.state.agto(adapter.bkvr());
        this.state.agto(adapter.bkvs());
        this.state.agtp(adapter.tcc());
        this.kwg(new CertificateSummary(adapter));
        ExtensionTable extensions = adapter.tcb().bmcz();
        // A null extension table skips the copy. Otherwise every extension except identifiers 35
        // and 36 is added to the cache with two values taken from its ValueWrapper.
        if (extensions != null)
        {
            foreach (DataNode oid in extensions.bntk())
            {
                if (!ExtensionTable.ExtensionIdentifier35.aymn(oid)
                    && !ExtensionTable.ExtensionIdentifier36.aymn(oid))
                {
                    ValueWrapper value = extensions.bbqb(oid);
                    this.cache.axpq(oid, value.ajde(), value.Value.__n00247458d784b4a659ebaf18());
                }
            }
        }
    }
}
