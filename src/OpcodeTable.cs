/// <summary>
/// Declares a tree of static DataNode identifiers. Root is built from a string id, and every other
/// tree node is derived from its parent by calling __nba201b661ec4d725c433aee3 with a string id
/// from StringTable. Base hangs under Root, four items hang under Base, and Opcode01 to Opcode33
/// hang under BaseItem1, while Opcode1 to Opcode9 stand apart as identifiers of their own. Static
/// initializers run in text order, so each parent must stay declared above its children; moved
/// below them, the derivation would run on a null parent while the type initializes.
/// </summary>
internal sealed class OpcodeTable
{
    /// <summary>
    /// Every node down to Opcode33 descends from this one.
    /// </summary>
    public static readonly DataNode Root = new DataNode(StringTable.vqk(2071145604));

    /// <summary>
    /// The string id 2071172322 recurs at three depths here: for Base under Root, for BaseItem1 and
    /// BaseItem4 under Base, and for Opcode01 under BaseItem1.
    /// </summary>
    public static readonly DataNode Base = OpcodeTable.Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    /// <summary>
    /// Parent of all thirty-three numbered nodes from Opcode01 to Opcode33.
    /// </summary>
    public static readonly DataNode BaseItem1 = OpcodeTable.Base.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    /// <summary>
    /// No node in this table is derived from BaseItem2 or BaseItem3.
    /// </summary>
    public static readonly DataNode BaseItem2 = OpcodeTable.Base.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    public static readonly DataNode BaseItem3 = OpcodeTable.Base.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));

    /// <summary>
    /// Derived from the same parent with the same string id as BaseItem1.
    /// </summary>
    public static readonly DataNode BaseItem4 = OpcodeTable.Base.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    /// <summary>
    /// Opcode01 to Opcode07 use the same ids that StructureTypes gives RootItem1 to RootItem7, here
    /// under BaseItem1 instead of that class's root.
    /// </summary>
    public static readonly DataNode Opcode01 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode Opcode02 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    public static readonly DataNode Opcode03 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    public static readonly DataNode Opcode04 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));

    public static readonly DataNode Opcode05 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172218));

    public static readonly DataNode Opcode06 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172210));

    public static readonly DataNode Opcode07 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172202));

    public static readonly DataNode Opcode08 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172194));

    public static readonly DataNode Opcode09 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172122));

    public static readonly DataNode Opcode10 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172114));

    public static readonly DataNode Opcode11 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172107));

    public static readonly DataNode Opcode12 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172096));

    public static readonly DataNode Opcode13 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172153));

    public static readonly DataNode Opcode14 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172150));

    public static readonly DataNode Opcode15 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172143));

    public static readonly DataNode Opcode16 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172593));

    public static readonly DataNode Opcode17 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172590));

    public static readonly DataNode Opcode18 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172583));

    /// <summary>
    /// From here to Opcode33 the ids match those of Structure02 to Structure16 in StructureTypes,
    /// applied under BaseItem1 rather than under Structures.
    /// </summary>
    public static readonly DataNode Opcode19 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172447));

    public static readonly DataNode Opcode20 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172436));

    public static readonly DataNode Opcode21 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172429));

    public static readonly DataNode Opcode22 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172474));

    public static readonly DataNode Opcode23 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172467));

    public static readonly DataNode Opcode24 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172456));

    public static readonly DataNode Opcode25 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071174689));

    public static readonly DataNode Opcode26 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175134));

    public static readonly DataNode Opcode27 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175127));

    public static readonly DataNode Opcode28 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175116));

    public static readonly DataNode Opcode29 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175109));

    public static readonly DataNode Opcode30 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175154));

    public static readonly DataNode Opcode31 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175147));

    public static readonly DataNode Opcode32 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175136));

    public static readonly DataNode Opcode33 = OpcodeTable.BaseItem1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144282));

    // Identifiers read elsewhere that the table did not hold; each stands as its own
    // identifier named after the table and member.
    public static readonly DataNode Opcode1 = new DataNode(nameof(OpcodeTable) + "." + nameof(Opcode1));
    /// <summary>
    /// Because the text comes from nameof, renaming the class or any of these fields changes the
    /// identifier; this one reads OpcodeTable.Opcode2.
    /// </summary>
    public static readonly DataNode Opcode2 = new DataNode(nameof(OpcodeTable) + "." + nameof(Opcode2));
    public static readonly DataNode Opcode3 = new DataNode(nameof(OpcodeTable) + "." + nameof(Opcode3));
    public static readonly DataNode Opcode4 = new DataNode(nameof(OpcodeTable) + "." + nameof(Opcode4));
    public static readonly DataNode Opcode5 = new DataNode(nameof(OpcodeTable) + "." + nameof(Opcode5));
    public static readonly DataNode Opcode6 = new DataNode(nameof(OpcodeTable) + "." + nameof(Opcode6));
    public static readonly DataNode Opcode7 = new DataNode(nameof(OpcodeTable) + "." + nameof(Opcode7));
    public static readonly DataNode Opcode8 = new DataNode(nameof(OpcodeTable) + "." + nameof(Opcode8));
    public static readonly DataNode Opcode9 = new DataNode(nameof(OpcodeTable) + "." + nameof(Opcode9));
}
