/*
 * Holds content as a ChangeTracker, which is either given directly and must not be null, or built
 * from a byte array or span.
 */
using System;

internal sealed class OctetStringHolder : AdapterBase
{
    private readonly ChangeTracker content;

    public OctetStringHolder(ChangeTracker content)
    {
        this.content = content ?? throw new ArgumentNullException(StringTable.Get(2071155962));
    }

    public OctetStringHolder(byte[] content)
    {
        this.content = new ChangeTracker(content);
    }

    public OctetStringHolder(ReadOnlySpan<byte> content)
    {
        this.content = new ChangeTracker(content);
    }
}
