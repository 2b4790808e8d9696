/// <summary>
/// Exposes one identifier node, branched once from Resources2.BaseNode.
/// </summary>
internal abstract class KnownIdentifiers {
    public static readonly DataNode RootIdentifier = Resources2.BaseNode.Branch(StringTable.Get(2071172508));
}
