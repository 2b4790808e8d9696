/*
 * Wraps a byte buffer and rejects a null one with ArgumentNullException.
 */
using System;

internal sealed partial class ConfigSourceHolder : IItem
{
    private readonly ByteBuffer2 buffer;

    public ConfigSourceHolder(ByteBuffer2 buffer)
    {
        this.buffer = buffer ?? throw new ArgumentNullException(StringTable.Get(2071126280));
    }
}
