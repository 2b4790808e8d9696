/*
 * Wraps an input stream source, rejects a null one, and builds a FilterResolver from the given
 * name collection.
 */
using System;

internal sealed class InputSourceAdapter : AdapterBase
{
    private readonly InputStreamSource source;
    private readonly BaseWrapper2 filter;

    public InputSourceAdapter(InputStreamSource source, NameCollection names)
    {
        this.source = source ?? throw new ArgumentNullException(StringTable.Lookup(2071157548));
        filter = new FilterResolver(names);
    }
}
