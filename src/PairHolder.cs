/*
 * Pairs two channel contexts. The second is required and throws ArgumentNullException if missing,
 * while the first may be null.
 */
using System;

internal sealed class PairHolder : AdapterBase
{
    private readonly ChannelContext _first;
    private readonly ChannelContext _second;

    public PairHolder(ChannelContext first, ChannelContext second)
    {
        _first = first;
        _second = second ?? throw new ArgumentNullException(StringTable.Get(2071195641));
    }
}
