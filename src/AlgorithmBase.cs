internal abstract partial class AlgorithmBase : KeyMaterial {
    /// <summary>
    /// Set directly by the first constructor, or looked up from the identifier node by the second.
    /// </summary>
    private readonly DomainParameters parameters;
    /// <summary>
    /// Stays null when the object was built from explicit parameters rather than from an
    /// identifier.
    /// </summary>
    private readonly DataNode parametersOid;
    protected AlgorithmBase(bool isPrivate, DomainParameters parameters) : base(isPrivate) {
        this.parameters = parameters;
    }
    protected AlgorithmBase(bool isPrivate, DataNode parametersOid) : base(isPrivate) {
        parameters = LookupParameters(parametersOid);
        this.parametersOid = parametersOid;
    }
}
