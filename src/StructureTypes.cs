/// <summary>
/// Declares a static tree of DataNode identifiers on an abstract class, so its members are reached
/// through the type rather than an instance. Root is built from a string id, and every other node
/// comes from calling __nba201b661ec4d725c433aee3 on its parent with a StringTable id. Two branches
/// leave Root: seven root items, of which RootItem5 carries a deeper nested chain, and Structures
/// with thirty-seven children. Static initializers run in text order, so each parent must stay
/// declared above every node derived from it, or the derivation would run on a null parent while
/// the type initializes.
/// </summary>
internal abstract class StructureTypes
{
    /// <summary>
    /// Every node in this class descends from this one.
    /// </summary>
    public static readonly DataNode Root = new DataNode(StringTable.vqk(2071144382));

    /// <summary>
    /// RootItem1 to RootItem7 use the same seven ids that OpcodeTable uses for Opcode01 to
    /// Opcode07, here applied directly under Root.
    /// </summary>
    public static readonly DataNode RootItem1 = StructureTypes.Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode RootItem2 = StructureTypes.Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    public static readonly DataNode RootItem3 = StructureTypes.Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    public static readonly DataNode RootItem4 = StructureTypes.Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));

    /// <summary>
    /// The only root item with children here: RootItem5Child1 and RootItem5Child2.
    /// </summary>
    public static readonly DataNode RootItem5 = StructureTypes.Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172218));

    public static readonly DataNode RootItem6 = StructureTypes.Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172210));

    public static readonly DataNode RootItem7 = StructureTypes.Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172202));

    /// <summary>
    /// Uses the same id as its parent RootItem5, one level deeper.
    /// </summary>
    public static readonly DataNode RootItem5Child1 = StructureTypes.RootItem5.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172218));

    /// <summary>
    /// Reuses RootItem6's id, here under RootItem5 instead of Root.
    /// </summary>
    public static readonly DataNode RootItem5Child2 = StructureTypes.RootItem5.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172210));

    /// <summary>
    /// NestedItem1 and NestedItem2 hang under RootItem5Child1; NestedItem1 reuses RootItem7's id.
    /// </summary>
    public static readonly DataNode NestedItem1 = StructureTypes.RootItem5Child1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172202));

    public static readonly DataNode NestedItem2 = StructureTypes.RootItem5Child1.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172194));

    /// <summary>
    /// Sits four derivations below Root, along Root, RootItem5, RootItem5Child1 and NestedItem2,
    /// and reuses RootItem1's id.
    /// </summary>
    public static readonly DataNode NestedGroup = StructureTypes.NestedItem2.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    /// <summary>
    /// The four children of NestedGroup reuse the ids of RootItem1 to RootItem4, in the same order.
    /// </summary>
    public static readonly DataNode NestedGroupItem1 = StructureTypes.NestedGroup.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode NestedGroupItem2 = StructureTypes.NestedGroup.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    public static readonly DataNode NestedGroupItem3 = StructureTypes.NestedGroup.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    public static readonly DataNode NestedGroupItem4 = StructureTypes.NestedGroup.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));

    /// <summary>
    /// The second branch under Root, with an id of its own; it is the parent of Structure01 to
    /// Structure37.
    /// </summary>
    public static readonly DataNode Structures = StructureTypes.Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144360));

    public static readonly DataNode Structure01 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172518));

    /// <summary>
    /// Structure02 to Structure16 reuse the ids of OpcodeTable's Opcode19 to Opcode33, here under
    /// Structures instead of BaseItem1; Structure01 and Structure17 onward use ids that OpcodeTable
    /// does not.
    /// </summary>
    public static readonly DataNode Structure02 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172447));

    public static readonly DataNode Structure03 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172436));

    public static readonly DataNode Structure04 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172429));

    public static readonly DataNode Structure05 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172474));

    public static readonly DataNode Structure06 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172467));

    public static readonly DataNode Structure07 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172456));

    public static readonly DataNode Structure08 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071174689));

    public static readonly DataNode Structure09 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175134));

    public static readonly DataNode Structure10 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175127));

    public static readonly DataNode Structure11 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175116));

    public static readonly DataNode Structure12 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175109));

    public static readonly DataNode Structure13 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175154));

    public static readonly DataNode Structure14 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175147));

    public static readonly DataNode Structure15 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175136));

    /// <summary>
    /// The last id shared with OpcodeTable, where it belongs to Opcode33.
    /// </summary>
    public static readonly DataNode Structure16 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144282));

    /// <summary>
    /// From here to Structure37 the ids appear in this class only.
    /// </summary>
    public static readonly DataNode Structure17 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144275));

    public static readonly DataNode Structure18 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144264));

    public static readonly DataNode Structure19 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144257));

    public static readonly DataNode Structure20 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144318));

    public static readonly DataNode Structure21 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144311));

    public static readonly DataNode Structure22 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144300));

    public static readonly DataNode Structure23 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144293));

    public static readonly DataNode Structure24 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144210));

    public static readonly DataNode Structure25 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144203));

    public static readonly DataNode Structure26 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144192));

    public static readonly DataNode Structure27 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144249));

    public static readonly DataNode Structure28 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144246));

    public static readonly DataNode Structure29 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144239));

    public static readonly DataNode Structure30 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144228));

    public static readonly DataNode Structure31 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071143645));

    public static readonly DataNode Structure32 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071143626));

    public static readonly DataNode Structure33 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071143619));

    public static readonly DataNode Structure34 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071143672));

    public static readonly DataNode Structure35 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071143665));

    public static readonly DataNode Structure36 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071143662));

    /// <summary>
    /// Last of the thirty-seven children of Structures.
    /// </summary>
    public static readonly DataNode Structure37 = StructureTypes.Structures.__nba201b661ec4d725c433aee3(StringTable.vqk(2071143655));
}
