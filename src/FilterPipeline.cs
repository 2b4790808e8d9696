/*
 * Stores a provider, a source, an optional filter collection and a required channel context.
 */
using System;

internal sealed class FilterPipeline
    : AdapterBase
{
    private readonly ProviderWrapper provider;
    private readonly CollectionSource source;
    private readonly BaseWrapper2 filters;
    private readonly ChannelContext context;

    public FilterPipeline(ProviderWrapper provider, CollectionSource source, ByteArrayCollection[] elements, ChannelContext context)
    {
        this.provider = provider;
        this.source = source;
        FilterResolver collection;
        // A null elements array leaves filters null. Otherwise array covariance lets the
        // ByteArrayCollection[] be passed as AdapterBase[] to FilterResolver.
        if (elements != null)
        {
            AdapterBase[] data = elements;
            collection = new FilterResolver(data);
        }
        else
            collection = null;
        this.filters = collection;
        // Only context is checked. provider and source are stored even when null.
        this.context = context ?? throw new ArgumentNullException(StringTable.vqk(2071165699));
    }
}
