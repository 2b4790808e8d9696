/*
 * Collects bytes in a List<byte>; Dispose clears the list and then sets the field to null.
 */
#pragma warning disable

using System;
using System.Collections.Generic;

internal sealed partial class ByteBuffer3
    : IByteReader, IDisposable
{
    private List<byte> bytes = new List<byte>();

    public ByteBuffer3()
    {
    }

    public void Dispose()
    {
        Clear();
        bytes = null;
    }
}
