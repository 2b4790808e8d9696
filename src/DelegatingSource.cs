/*
 * Forwards its block size to an inner engine, which must not be null; the size is read from that
 * engine on every call.
 */
using System;

internal sealed class DelegatingSource : IBufferedTransform, TableCipherBase {
    public int GetBlockSize() => inner.GetBlockSize();
    private readonly TableCipherBase inner;
    public DelegatingSource(TableCipherBase inner) {
        this.inner = inner ?? throw new ArgumentNullException(StringTable.GetString(2071046953));
    }
}
