/*
 * Adapter that keeps a provider, a binding and a change tracker; only the tracker is required.
 */
using System;

internal sealed class AsyncGuard : AdapterBase {
    private readonly ProviderWrapper provider;
    private readonly ContextBinding4 binding;
    private readonly ChangeTracker tracker;
    public AsyncGuard(ProviderWrapper provider, ContextBinding4 binding, ChangeTracker tracker) {
        this.provider = provider;
        this.binding = binding;
        // Provider and binding are stored without checks, but a null tracker throws
        // ArgumentNullException.
        this.tracker = tracker ?? throw new System.ArgumentNullException(StringTable.Get(2071173362));
    }
}
