internal abstract partial class KeyedParameters : KeyMaterial {
    private readonly DomainParameters2 parameters;
    protected KeyedParameters(bool isPrivate, DomainParameters2 parameters) : base(isPrivate) {
        this.parameters = parameters;
    }
    /// <summary>
    /// The same instance is equal, anything that is not KeyedParameters is unequal, and otherwise
    /// EqualsCore decides.
    /// </summary>
    public override bool Equals(object obj) {
        if (obj == (object)this) {
            return true;
        }
        KeyedParameters other = obj as KeyedParameters;
        if (other == null) {
            return false;
        }
        return EqualsCore(other);
    }
    public override int GetHashCode() {
        // The base hash is used as is when parameters is null, so such keys hash like the base
        // alone.
        int hash = base.GetHashCode();
        if (parameters != null) {
            hash ^= parameters.GetHashCode();
        }
        return hash;
    }
}
