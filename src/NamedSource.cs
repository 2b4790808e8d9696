/*
 * A SourceBase holding a name and an IStreamProcessor; the constructor throws
 * ArgumentNullException if either is null.
 */
using System;

internal sealed class NamedSource : SourceBase
{
    private readonly string name;
    private readonly IStreamProcessor processor;

    public NamedSource(string name, IStreamProcessor processor)
    {
        this.name = name ?? throw new ArgumentNullException(StringTable.Get(2071071387));
        this.processor = processor ?? throw new ArgumentNullException(StringTable.Get(2071071382));
    }
}
