internal abstract class ObjectIdentifiers4 {
    /// <summary>
    /// Static initializers run in textual order, and every identifier below branches from Root, so
    /// Root must stay declared first or Branch is called on null.
    /// </summary>
    public static readonly DataNode Root = new DataNode(StringTable.GetStringResource(2071157179));
    public static readonly DataNode Oid1 = Root.Branch(StringTable.GetStringResource(2071172322));
    public static readonly DataNode KeyOid = Root.Branch(StringTable.GetStringResource(2071172274));
    public static readonly DataNode Oid3 = Root.Branch(StringTable.GetStringResource(2071172170));
    public static readonly DataNode Oid4 = Root.Branch(StringTable.GetStringResource(2071172162));
    public static readonly DataNode Oid5 = Root.Branch(StringTable.GetStringResource(2071172202));
}
