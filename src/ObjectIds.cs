/// <summary>
/// Builds a fixed tree of nodes: one root, three children made with Branch, and one child under
/// each of them. Static initializers run in textual order, so each parent exists before a child is
/// branched from it.
/// </summary>
internal sealed class ObjectIds
{
    public static readonly DataNode Root = new DataNode(StringTable.Get(2071143711));
    public static readonly DataNode RootChildA = Root.Branch(StringTable.Get(2071172274));
    public static readonly DataNode RootChildB = Root.Branch(StringTable.Get(2071172322));
    public static readonly DataNode RootChildC = Root.Branch(StringTable.Get(2071172162));
    public static readonly DataNode RootChildAChild = RootChildA.Branch(StringTable.Get(2071172322));
    public static readonly DataNode RootChildCChild = RootChildC.Branch(StringTable.Get(2071172322));
    public static readonly DataNode RootChildBChild = RootChildB.Branch(StringTable.Get(2071172322));
}
