/// <summary>
/// Builds a nested tree of DataNode identifiers at type initialization. HierarchyEntry00 is made
/// from a vqk string, and every other entry is derived from an earlier one with another vqk string.
/// Each entry must be declared below the one it is derived from, since static fields initialize
/// from top to bottom.
/// </summary>
internal static class HierarchyNodes
{
    public static readonly DataNode HierarchyEntry00 = new DataNode(StringTable.vqk(2071144335));

    public static readonly DataNode HierarchyEntry01 = HierarchyEntry00.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode HierarchyEntry02 = HierarchyEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    /// <summary>
    /// HierarchyEntry00 to 03 form a chain four deep. HierarchyEntry04 to 06 hang off 03 with the
    /// first three ids that the CatalogNodes branches also start with.
    /// </summary>
    public static readonly DataNode HierarchyEntry03 = HierarchyEntry02.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));

    public static readonly DataNode HierarchyEntry04 = HierarchyEntry03.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode HierarchyEntry05 = HierarchyEntry03.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    public static readonly DataNode HierarchyEntry06 = HierarchyEntry03.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    /// <summary>
    /// A second node derived from HierarchyEntry02. Entries 08 to 15 derive from it, and 08 reuses
    /// 2071179138, the id that made HierarchyEntry03.
    /// </summary>
    public static readonly DataNode HierarchyEntry07 = HierarchyEntry02.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode HierarchyEntry08 = HierarchyEntry07.__nba201b661ec4d725c433aee3(StringTable.vqk(2071179138));

    public static readonly DataNode HierarchyEntry09 = HierarchyEntry07.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode HierarchyEntry10 = HierarchyEntry07.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    public static readonly DataNode HierarchyEntry11 = HierarchyEntry07.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    public static readonly DataNode HierarchyEntry12 = HierarchyEntry07.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));

    public static readonly DataNode HierarchyEntry13 = HierarchyEntry07.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172218));

    public static readonly DataNode HierarchyEntry14 = HierarchyEntry07.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172210));

    public static readonly DataNode HierarchyEntry15 = HierarchyEntry07.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172202));

    /// <summary>
    /// Goes back up to HierarchyEntry01; 17 and 18 each nest one level deeper, both with id
    /// 2071172322.
    /// </summary>
    public static readonly DataNode HierarchyEntry16 = HierarchyEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    public static readonly DataNode HierarchyEntry17 = HierarchyEntry16.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode HierarchyEntry18 = HierarchyEntry17.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
}
