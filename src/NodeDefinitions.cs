/// <summary>
/// One root DataNode and four nodes branched from it. The root is declared first, so it is already
/// set when the branches are built.
/// </summary>
internal abstract class NodeDefinitions
{
    public static readonly DataNode RootDefinition = new DataNode(StringTable.Get(2071188833));
    public static readonly DataNode FirstChild = RootDefinition.Branch(StringTable.Get(2071188755));
    public static readonly DataNode SecondChild = RootDefinition.Branch(StringTable.Get(2071188745));
    public static readonly DataNode ThirdChild = RootDefinition.Branch(StringTable.Get(2071188743));
    public static readonly DataNode FourthChild = RootDefinition.Branch(StringTable.Get(2071188797));
}
