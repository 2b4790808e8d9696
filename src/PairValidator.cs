/*
 * Adapter that holds exactly one of a symbol entry or a name resolver.
 */
using System;
using Org.BouncyCastle.Math;

internal sealed class PairValidator : AdapterBase, ICertificateStore {
    private readonly SymbolEntry symbol;
    private readonly NameResolver resolver;
    public PairValidator(SymbolEntry symbol, NameResolver resolver) {
        // The null tests are compared, so this throws when both are null or both are set.
        if (symbol == null == (resolver == null)) {
            throw new System.ArgumentException(StringTable.Get(2071173727));
        }
        this.symbol = symbol;
        this.resolver = resolver;
    }
}
