internal partial class KeyedEquatable : KeyMaterial
{
    private readonly State2 state;
    private readonly DataNode node;
    protected KeyedEquatable(bool flag, State2 state, DataNode node) : base(flag)
    {
        this.state = state; this.node = node;
    }
    /// <summary>
    /// Reference equality short-circuits. Any object that is not a KeyedEquatable compares unequal.
    /// </summary>
    public override bool Equals(object obj)
    {
        KeyedEquatable other;
        if (obj == (object)this) return true;
        if (!((other = obj as KeyedEquatable) != null)) return false;
        return EqualsCore(other);
    }
    /// <summary>
    /// Only the base hash and the state take part in the hash; the node is left out. Objects that
    /// are equal must therefore also have equal state hashes.
    /// </summary>
    public override int GetHashCode()
    {
        int hc = base.GetHashCode();
        if (state != null) hc ^= state.GetHashCode();
        return hc;
    }
}
