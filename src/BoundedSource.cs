/*
 * Adapter pairing a record binding, which must not be null, with a data source that may be.
 */
using System;

internal sealed class BoundedSource : AdapterBase {
    private readonly RecordBinding binding;
    private readonly DataSource2 source;
    public BoundedSource(RecordBinding binding, DataSource2 source) {
        this.binding = binding ?? throw new System.ArgumentNullException(StringTable.Get(2071192272));
        this.source = source;
    }
}
