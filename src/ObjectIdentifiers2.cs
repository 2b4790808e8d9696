/// <summary>
/// Builds three identifier nodes in a chain, declared in dependency order: a root, a child branched
/// from the root, and a leaf branched from the child.
/// </summary>
internal static class ObjectIdentifiers2 {
    internal static readonly DataNode RootOid = new DataNode(StringTable.Get(2071193782));
    internal static readonly DataNode ChildOid = RootOid.Branch(StringTable.Get(2071193689));
    internal static readonly DataNode LeafOid = ChildOid.Branch(StringTable.Get(2071172322));
}
