/*
 * A key passed size zero to its base, with a sink that must not be null.
 */
using System;

internal sealed class PrivateKeySource : KeyBase
{
    private readonly Sink _sink;

    public PrivateKeySource(KeyBuffer buffer, Sink sink) : base(buffer, 0)
    {
        _sink = sink ?? throw new ArgumentNullException(StringTable.Get(2071038513));
    }
}
