/// <summary>
/// Catalog identifier tree. Entries 01, 24, 52 and 100 are branches under entry 00, and the rest
/// hang off those branches.
/// </summary>
internal sealed class CatalogNodes
{
    /// <summary>
    /// Declaration order is load-bearing, because each static initializer reads a node declared
    /// above it.
    /// </summary>
    public static readonly DataNode CatalogEntry00 = new DataNode(StringTable.vqk(2071145631));

    public static readonly DataNode CatalogEntry01 = CatalogEntry00.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    /// <summary>
    /// Entry 03 has the same parent and suffix as entry 01, yet it is derived one level deeper,
    /// under 01.
    /// </summary>
    public static readonly DataNode CatalogEntry02 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode CatalogEntry03 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    public static readonly DataNode CatalogEntry04 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    public static readonly DataNode CatalogEntry05 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));

    public static readonly DataNode CatalogEntry06 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172218));

    public static readonly DataNode CatalogEntry07 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172210));

    public static readonly DataNode CatalogEntry08 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172202));

    public static readonly DataNode CatalogEntry09 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172194));

    public static readonly DataNode CatalogEntry10 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172122));

    public static readonly DataNode CatalogEntry11 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172114));

    public static readonly DataNode CatalogEntry12 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172107));

    public static readonly DataNode CatalogEntry13 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172096));

    public static readonly DataNode CatalogEntry14 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172153));

    public static readonly DataNode CatalogEntry15 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172150));

    public static readonly DataNode CatalogEntry16 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172143));

    public static readonly DataNode CatalogEntry17 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172132));

    public static readonly DataNode CatalogEntry18 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172573));

    public static readonly DataNode CatalogEntry19 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172554));

    public static readonly DataNode CatalogEntry20 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172547));

    public static readonly DataNode CatalogEntry21 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172600));

    public static readonly DataNode CatalogEntry22 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172593));

    public static readonly DataNode CatalogEntry23 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172590));

    /// <summary>
    /// This branch reuses suffix codes from the 01 branch, so the same suffix gives a different
    /// identifier under each parent.
    /// </summary>
    public static readonly DataNode CatalogEntry24 = CatalogEntry00.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode CatalogEntry25 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode CatalogEntry26 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    public static readonly DataNode CatalogEntry27 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    public static readonly DataNode CatalogEntry28 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));

    public static readonly DataNode CatalogEntry29 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172218));

    public static readonly DataNode CatalogEntry30 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172210));

    public static readonly DataNode CatalogEntry31 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172202));

    public static readonly DataNode CatalogEntry32 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172194));

    public static readonly DataNode CatalogEntry33 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172122));

    public static readonly DataNode CatalogEntry34 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172593));

    public static readonly DataNode CatalogEntry35 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172590));

    public static readonly DataNode CatalogEntry36 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172583));

    public static readonly DataNode CatalogEntry37 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172508));

    public static readonly DataNode CatalogEntry38 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172501));

    public static readonly DataNode CatalogEntry39 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172482));

    public static readonly DataNode CatalogEntry40 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172539));

    public static readonly DataNode CatalogEntry41 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172528));

    public static readonly DataNode CatalogEntry42 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172521));

    public static readonly DataNode CatalogEntry43 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175109));

    public static readonly DataNode CatalogEntry44 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175154));

    public static readonly DataNode CatalogEntry45 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175147));

    public static readonly DataNode CatalogEntry46 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175136));

    public static readonly DataNode CatalogEntry47 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144282));

    public static readonly DataNode CatalogEntry48 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144275));

    public static readonly DataNode CatalogEntry49 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144264));

    public static readonly DataNode CatalogEntry50 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144257));

    public static readonly DataNode CatalogEntry51 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144318));

    public static readonly DataNode CatalogEntry52 = CatalogEntry00.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    /// <summary>
    /// This is an alias: entry 53 is the same node object as entry 52, not a new child.
    /// </summary>
    public static readonly DataNode CatalogEntry53 = CatalogEntry52;

    public static readonly DataNode CatalogEntry54 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode CatalogEntry55 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    public static readonly DataNode CatalogEntry56 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    public static readonly DataNode CatalogEntry57 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));

    public static readonly DataNode CatalogEntry58 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172218));

    public static readonly DataNode CatalogEntry59 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172210));

    public static readonly DataNode CatalogEntry60 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172202));

    public static readonly DataNode CatalogEntry61 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172194));

    public static readonly DataNode CatalogEntry62 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172122));

    public static readonly DataNode CatalogEntry63 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172114));

    public static readonly DataNode CatalogEntry64 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172107));

    public static readonly DataNode CatalogEntry65 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172096));

    public static readonly DataNode CatalogEntry66 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172153));

    public static readonly DataNode CatalogEntry67 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172150));

    public static readonly DataNode CatalogEntry68 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172143));

    public static readonly DataNode CatalogEntry69 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172132));

    public static readonly DataNode CatalogEntry70 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172573));

    public static readonly DataNode CatalogEntry71 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172554));

    public static readonly DataNode CatalogEntry72 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172547));

    public static readonly DataNode CatalogEntry73 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172436));

    public static readonly DataNode CatalogEntry74 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172429));

    public static readonly DataNode CatalogEntry75 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172474));

    public static readonly DataNode CatalogEntry76 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172600));

    public static readonly DataNode CatalogEntry77 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172593));

    public static readonly DataNode CatalogEntry78 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172590));

    public static readonly DataNode CatalogEntry79 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172583));

    public static readonly DataNode CatalogEntry80 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172508));

    public static readonly DataNode CatalogEntry81 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172501));

    public static readonly DataNode CatalogEntry82 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172482));

    public static readonly DataNode CatalogEntry83 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172539));

    public static readonly DataNode CatalogEntry84 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172528));

    public static readonly DataNode CatalogEntry85 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172521));

    public static readonly DataNode CatalogEntry86 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172518));

    public static readonly DataNode CatalogEntry87 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172447));

    public static readonly DataNode CatalogEntry88 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172467));

    public static readonly DataNode CatalogEntry89 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172456));

    public static readonly DataNode CatalogEntry90 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071174689));

    public static readonly DataNode CatalogEntry91 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175134));

    public static readonly DataNode CatalogEntry92 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175127));

    public static readonly DataNode CatalogEntry93 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175116));

    public static readonly DataNode CatalogEntry94 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175109));

    public static readonly DataNode CatalogEntry95 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175154));

    public static readonly DataNode CatalogEntry96 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175147));

    public static readonly DataNode CatalogEntry97 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175136));

    public static readonly DataNode CatalogEntry98 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144282));

    public static readonly DataNode CatalogEntry99 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144275));

    /// <summary>
    /// The last branch gets its first three children only.
    /// </summary>
    public static readonly DataNode CatalogEntry100 = CatalogEntry00.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));

    public static readonly DataNode CatalogEntry101 = CatalogEntry100.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode CatalogEntry102 = CatalogEntry100.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    public static readonly DataNode CatalogEntry103 = CatalogEntry100.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    /// <summary>
    /// The digests of the one-time signature profiles: SHA-256 (hash algorithm 1) and SHAKE256
    /// (hash algorithm 12).
    /// </summary>
    public static readonly DataNode Primary = CatalogEntry02;

    public static readonly DataNode Secondary = CatalogEntry13;
}
