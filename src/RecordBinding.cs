/*
 * Binds a provider to a change tracker and throws ArgumentNullException if either is null, before
 * storing them.
 */
using System;

internal sealed class RecordBinding : AdapterBase {
    private readonly ProviderWrapper provider;
    private readonly ChangeTracker tracker;
    public RecordBinding(ProviderWrapper provider, ChangeTracker tracker) {
        this.provider = provider ?? throw new ArgumentNullException(StringTable.GetString(2071191968));
        this.tracker = tracker ?? throw new ArgumentNullException(StringTable.GetString(2071191903));
    }
}
