/// <summary>
/// Holds a target, a provider and options, all required and checked in that order. The fields are
/// protected and not readonly, so derived classes may replace them after construction.
/// </summary>
internal class ReferenceHolder : AdapterBase
{
    protected fak target;
    
    protected ProviderWrapper provider;
    
    protected ChangeTracker options;
    
    public ReferenceHolder(fak target, ProviderWrapper provider, ChangeTracker options)
    {
        // If several arguments are null, the first one's check throws.
        if (target == null)
            throw new System.ArgumentNullException(StringTable.vqk(2071144849));
        this.target = target;
        if (provider == null)
            throw new System.ArgumentNullException(StringTable.vqk(2071144844));
        this.provider = provider;
        if (options == null)
            throw new System.ArgumentNullException(StringTable.vqk(2071144891));
        this.options = options;
    }
}
