/*
 * Pairs a DataSource2 with a SourceReader; a byte array is first made into a source by
 * DefaultProvider.nzj.
 */
using System;

internal sealed class ContentSource : AdapterBase
{
    private readonly DataSource2 data;

    private readonly SourceReader reader;

    public ContentSource(byte[] content, SourceReader reader)
    {
        data = DefaultProvider.nzj(content);
        this.reader = reader;
    }

    public ContentSource(DataSource2 data, SourceReader reader)
    {
        // Only the source is checked for null; the reader may be null.
        this.data = data ?? throw new ArgumentNullException(StringTable.vqk(2071191267));
        this.reader = reader;
    }
}
