/*
 * Pairs GuardOptions, which must not be null, with a SourceReader, which may be null.
 */
using System;

#nullable disable
internal sealed class SourceWrapper2 : AdapterBase
{
    private readonly GuardOptions options;

    private readonly SourceReader reader;

    public SourceWrapper2(GuardOptions options, SourceReader reader)
    {
        this.options = options ?? throw new ArgumentNullException(StringTable.vqk(2071188334));
        this.reader = reader;
    }
}
