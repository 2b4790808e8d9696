/*
 * Holds a scope entry, which must not be null, and a binding context, which may be null.
 */
using System;

internal sealed class ServiceHandle : AdapterBase {
    private readonly ScopeEntry scope;
    private readonly BindingContext context;
    public ServiceHandle(ScopeEntry scope, BindingContext context) {
        this.scope = scope ?? throw new ArgumentNullException(StringTable.GetString(2071193218));
        this.context = context;
    }
}
