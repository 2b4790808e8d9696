/*
 * Holds an optional filter factory and extension table, plus a list that starts empty; each entry
 * pairs a PublicKey with an ExtensionTable.
 */
using System.Collections.Generic;

internal sealed class ScopeRegistry
{
    private FilterFactory filterFactory;
    private ExtensionTable extensions;
    private readonly List<ScopeRegistry.ScopeEntry> entries = new List<ScopeRegistry.ScopeEntry>();

    public ScopeRegistry()
    {
    }

    private sealed class ScopeEntry
    {
        internal PublicKey target;
        internal ExtensionTable provider;

        public ScopeEntry(PublicKey target, ExtensionTable provider)
        {
            this.target = target;
            this.provider = provider;
        }
    }
}
