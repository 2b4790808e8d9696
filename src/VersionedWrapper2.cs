/*
 * Adapter over versioned content, a provider and a data source, all required; the version is not
 * passed in but chosen from the content.
 */
using System;

internal sealed class VersionedWrapper2 : AdapterBase {
    private readonly NumberWrapper version;
    private readonly VersionedContent content;
    private readonly ProviderWrapper provider;
    private readonly DataSource2 source;
    public VersionedWrapper2(VersionedContent content, ProviderWrapper provider, DataSource2 source) {
        if (content == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071191568));
        }
        this.content = content;
        if (provider == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071191567));
        }
        this.provider = provider;
        if (source == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071191610));
        }
        this.source = source;
        // UsesAlternateVersion returning true gives NumberWrapper.AlternateVersion and false gives
        // DefaultVersion, and the choice is fixed once the constructor finishes.
        version = content.UsesAlternateVersion() ? NumberWrapper.AlternateVersion : NumberWrapper.DefaultVersion;
    }
    public NumberWrapper Version {
        get {
            return version;
        }
    }
}
