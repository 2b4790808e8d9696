/*
 * Adapter pairing a required scope name with a scope value built from the wrapper by
 * ScopeValue.FromObject.
 */
using System;

internal sealed class ScopeReference : AdapterBase {
    private readonly ScopeName scope;
    private readonly ScopeValue value;
    public ScopeReference(ScopeName scope, BaseWrapper2 wrapper) {
        this.scope = scope ?? throw new System.ArgumentNullException(StringTable.Get(2071174589));
        value = ScopeValue.FromObject(wrapper);
    }
}
