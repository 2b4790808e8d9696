/// <summary>
/// Holds a root DataNode made from a vqk string and seven nodes, each derived straight from the
/// root with its own vqk string. Every member is static, so all of them are read through the type
/// name, with no instance needed.
/// </summary>
internal abstract class IdentifierSet
{
    public static readonly DataNode Root = new DataNode(StringTable.vqk(2071143197));

    public static readonly DataNode ChildOne = Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071143175));

    public static readonly DataNode ChildTwo = Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071143218));

    public static readonly DataNode ChildThree = Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071143209));

    public static readonly DataNode ChildFour = Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071143204));

    public static readonly DataNode ChildFive = Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071142611));

    public static readonly DataNode ChildSix = Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071142606));

    public static readonly DataNode ChildSeven = Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071142650));
}
