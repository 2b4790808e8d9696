/*
 * Holds the version and the input and output filter factories, all three required. It also has
 * slots for a projection, a provider, five data sources, a collection and a wrapper, which start
 * null.
 */
using System;

internal sealed class KeyExchangeContext {
    private readonly NumberWrapper version;
    private readonly FilterFactory inputFilters;
    private readonly FilterFactory outputFilters;
    private Projection projection;
    private ProviderWrapper provider;
    private DataSource2 source1;
    private DataSource2 source2;
    private DataSource2 source3;
    private DataSource2 source4;
    private DataSource2 source5;
    private Collection collection;
    private BaseWrapper2 wrapper;
    /// <summary>
    /// The constructor is private, so only code inside this class can create instances.
    /// </summary>
    private KeyExchangeContext(NumberWrapper version, FilterFactory inputFilters, FilterFactory outputFilters) {
        // Each argument is checked just before it is stored, and the first null throws.
        if (version == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071173514));
        }
        this.version = version;
        if (inputFilters == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071173505));
        }
        this.inputFilters = inputFilters;
        if (outputFilters == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071173564));
        }
        this.outputFilters = outputFilters;
    }
}
