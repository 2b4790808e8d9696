/*
 * Wraps a key info together with a key buffer. Both are required and throw ArgumentNullException
 * if null.
 */
using System;

internal sealed class ReaderWrapper : KeyInfo
{
    private readonly KeyInfo _inner;
    private readonly KeyBuffer _buffer;

    public ReaderWrapper(KeyInfo inner, KeyBuffer buffer)
    {
        _inner = inner ?? throw new ArgumentNullException(StringTable.Get(2071041824));
        _buffer = buffer ?? throw new ArgumentNullException(StringTable.Get(2071041247));
    }
}
