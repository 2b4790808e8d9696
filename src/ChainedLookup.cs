/// <summary>
/// Pairs an identifier node with an inner definition and serves as both a definition provider and a
/// definition.
/// </summary>
internal sealed class ChainedLookup : IDefinitionProvider, IDefinition {
    private readonly DataNode identifier;
    private readonly IDefinition inner;
    internal ChainedLookup(DataNode identifier, IDefinition inner) {
        // Both arguments are required, and a null throws at construction.
        this.identifier = identifier ?? throw new System.ArgumentNullException(StringTable.Get(2071118156));
        this.inner = inner ?? throw new System.ArgumentNullException(StringTable.Get(2071118203));
    }
}
