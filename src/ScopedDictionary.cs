/// <summary>
/// A DictionaryBase mapping DataNode to AdapterBase, tied to a required owner whose identity alone
/// decides equality.
/// </summary>
internal sealed class ScopedDictionary : DictionaryBase
{
    private readonly KeyBlock2 owner;

    public ScopedDictionary(KeyBlock2 rr) : base(new System.Collections.Generic.Dictionary<DataNode, AdapterBase>())
    {
        this.owner = rr ?? throw new System.ArgumentNullException(StringTable.vqk(2071013242));
    }

    public ScopedDictionary(KeyBlock2 rr, System.Collections.Generic.IDictionary<DataNode, AdapterBase> by) : base(by)
    {
        this.owner = rr ?? throw new System.ArgumentNullException(StringTable.vqk(2071013233));
    }

    /// <summary>
    /// Compares owners only, so two instances that hold different entries but have equal owners are
    /// equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        ScopedDictionary other = obj as ScopedDictionary;
        if (other == null)
        {
            return false;
        }
        return this.owner.Equals(other.owner);
    }

    public override int GetHashCode()
    {
        // Complementing the owner's hash keeps this consistent with Equals, because equal owners
        // give equal hashes.
        return ~this.owner.GetHashCode();
    }
}
