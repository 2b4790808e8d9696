/*
 * Keeps the logger it is given and three lists, of hf entries, providers and numbers, each empty
 * at the start.
 */
using System.Collections.Generic;

internal sealed class ResourceRegistry
{
    private readonly Logger logger;

    private readonly List<hf> entries = new List<hf>();

    private readonly List<ProviderWrapper> providers = new List<ProviderWrapper>();

    private readonly List<NumberWrapper> numbers = new List<NumberWrapper>();

    public ResourceRegistry(Logger logger)
    {
        this.logger = logger;
    }
}
