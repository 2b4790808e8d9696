/*
 * Adapter holding two provider wrappers around a version, all three required. Each argument is
 * checked just before it is stored, and the first null throws ArgumentNullException.
 */
using System;

internal sealed class ParameterHolder2 : AdapterBase {
    private readonly ProviderWrapper first;
    private readonly NumberWrapper version;
    private readonly ProviderWrapper second;
    public ParameterHolder2(ProviderWrapper first, NumberWrapper version, ProviderWrapper second) {
        if (first == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071174022));
        }
        this.first = first;
        if (version == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071174077));
        }
        this.version = version;
        if (second == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071174056));
        }
        this.second = second;
    }
}
