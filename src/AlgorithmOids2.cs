/// <summary>
/// Exposes seven shared identifier nodes as static read-only fields: the first six come from the
/// catalog's nodes and the seventh from the default constant node.
/// </summary>
internal sealed class AlgorithmOids2 {
    public static readonly DataNode Oid01 = CatalogNodes.Node1;
    public static readonly DataNode Oid02 = CatalogNodes.Node2;
    public static readonly DataNode Oid03 = CatalogNodes.Node3;
    public static readonly DataNode Oid04 = CatalogNodes.Node4;
    public static readonly DataNode Oid05 = CatalogNodes.Node5;
    public static readonly DataNode Oid06 = CatalogNodes.Node6;
    public static readonly DataNode Oid07 = ConstantTypes.DefaultNode;
}
