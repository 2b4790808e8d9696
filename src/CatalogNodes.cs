/// <summary>
/// Builds a fixed tree of DataNode identifiers once, at type initialization. CatalogEntry00 is made
/// from a string, four branch nodes are derived from it, and each numbered entry under a branch is
/// derived from that branch with a string from StringTable.vqk. Static fields initialize in textual
/// order, so a node must be declared after the node it is derived from. Primary and Secondary name
/// two entries of the first branch. The later block adds nodes made from their own member names,
/// plus a few aliases.
/// </summary>
internal sealed class CatalogNodes
{
    /// <summary>
    /// The root of the tree, and the only numbered entry made straight from a vqk string.
    /// CatalogEntry01, CatalogEntry24, CatalogEntry52 and CatalogEntry100 are each derived from it,
    /// with ids 2071172274, 2071172322, 2071172170 and 2071172162.
    /// </summary>
    public static readonly DataNode CatalogEntry00 = new DataNode(StringTable.vqk(2071145631));

    /// <summary>
    /// First branch: entries 02 through 23, twenty-two in all, are derived from it, so it must stay
    /// declared above all of them.
    /// </summary>
    public static readonly DataNode CatalogEntry01 = CatalogEntry00.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    /// <summary>
    /// Every branch starts with the same run of ids: 2071172322, 2071172274, 2071172170,
    /// 2071172162. An entry is therefore fixed by its parent and its id together; 2071172322 gives
    /// CatalogEntry02 under CatalogEntry01 but CatalogEntry24 under the root.
    /// </summary>
    public static readonly DataNode CatalogEntry02 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    /// <summary>
    /// Uses the same id as CatalogEntry01 itself, 2071172274, but is derived from CatalogEntry01
    /// rather than from the root, so it lies one level further down.
    /// </summary>
    public static readonly DataNode CatalogEntry03 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    public static readonly DataNode CatalogEntry04 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    /// <summary>
    /// CatalogEntry05 to CatalogEntry10 carry ids four to nine of the run. CatalogEntry28 to 33 and
    /// CatalogEntry57 to 62 repeat these ids in the same order under the other two large branches.
    /// </summary>
    public static readonly DataNode CatalogEntry05 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));

    public static readonly DataNode CatalogEntry06 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172218));

    public static readonly DataNode CatalogEntry07 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172210));

    public static readonly DataNode CatalogEntry08 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172202));

    public static readonly DataNode CatalogEntry09 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172194));

    /// <summary>
    /// This is the last id that the first three branches share in the same position. After
    /// 2071172122 the second branch leaves the run, while this branch and CatalogEntry52's go on
    /// together.
    /// </summary>
    public static readonly DataNode CatalogEntry10 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172122));

    /// <summary>
    /// Entries 11 to 20, ids 2071172114 through 2071172547, recur in the same order as
    /// CatalogEntry63 to 72 under CatalogEntry52; CatalogEntry24's branch leaves them out.
    /// </summary>
    public static readonly DataNode CatalogEntry11 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172114));

    public static readonly DataNode CatalogEntry12 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172107));

    /// <summary>
    /// Secondary below refers to this entry, the twelfth derived from CatalogEntry01, so changing
    /// its id or its parent changes Secondary as well.
    /// </summary>
    public static readonly DataNode CatalogEntry13 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172096));

    public static readonly DataNode CatalogEntry14 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172153));

    public static readonly DataNode CatalogEntry15 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172150));

    public static readonly DataNode CatalogEntry16 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172143));

    public static readonly DataNode CatalogEntry17 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172132));

    public static readonly DataNode CatalogEntry18 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172573));

    public static readonly DataNode CatalogEntry19 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172554));

    /// <summary>
    /// Last id of the stretch shared with CatalogEntry52's branch, where the same id gives
    /// CatalogEntry72.
    /// </summary>
    public static readonly DataNode CatalogEntry20 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172547));

    /// <summary>
    /// Entries 21 to 23 close this branch with ids 2071172600, 2071172593 and 2071172590.
    /// CatalogEntry52's branch has all three, as entries 76 to 78; CatalogEntry24's has only the
    /// last two, as 34 and 35.
    /// </summary>
    public static readonly DataNode CatalogEntry21 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172600));

    public static readonly DataNode CatalogEntry22 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172593));

    public static readonly DataNode CatalogEntry23 = CatalogEntry01.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172590));

    /// <summary>
    /// Second branch, id 2071172322; entries 25 through 51, twenty-seven in all, are derived from
    /// it.
    /// </summary>
    public static readonly DataNode CatalogEntry24 = CatalogEntry00.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    /// <summary>
    /// Derived with 2071172322, the same id as its parent, just as CatalogEntry03 repeats
    /// CatalogEntry01's id.
    /// </summary>
    public static readonly DataNode CatalogEntry25 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode CatalogEntry26 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    public static readonly DataNode CatalogEntry27 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    public static readonly DataNode CatalogEntry28 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));

    public static readonly DataNode CatalogEntry29 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172218));

    public static readonly DataNode CatalogEntry30 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172210));

    public static readonly DataNode CatalogEntry31 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172202));

    public static readonly DataNode CatalogEntry32 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172194));

    public static readonly DataNode CatalogEntry33 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172122));

    /// <summary>
    /// Where the run goes on with 2071172114, this branch jumps to 2071172593, leaving out the
    /// eleven ids that CatalogEntry01's branch gives entries 11 to 21.
    /// </summary>
    public static readonly DataNode CatalogEntry34 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172593));

    public static readonly DataNode CatalogEntry35 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172590));

    /// <summary>
    /// Entries 36 to 42, ids 2071172583 through 2071172521, match CatalogEntry79 to 85 of the third
    /// branch in the same order; none of them appears under CatalogEntry01.
    /// </summary>
    public static readonly DataNode CatalogEntry36 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172583));

    public static readonly DataNode CatalogEntry37 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172508));

    public static readonly DataNode CatalogEntry38 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172501));

    public static readonly DataNode CatalogEntry39 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172482));

    public static readonly DataNode CatalogEntry40 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172539));

    public static readonly DataNode CatalogEntry41 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172528));

    public static readonly DataNode CatalogEntry42 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172521));

    /// <summary>
    /// Entries 43 to 48 repeat the ids of CatalogEntry94 to 99, from 2071175109 through 2071144275,
    /// in the same order.
    /// </summary>
    public static readonly DataNode CatalogEntry43 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175109));

    public static readonly DataNode CatalogEntry44 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175154));

    public static readonly DataNode CatalogEntry45 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175147));

    public static readonly DataNode CatalogEntry46 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071175136));

    public static readonly DataNode CatalogEntry47 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144282));

    public static readonly DataNode CatalogEntry48 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144275));

    /// <summary>
    /// Entries 49 to 51, ids 2071144264, 2071144257 and 2071144318, occur under no other parent in
    /// this class.
    /// </summary>
    public static readonly DataNode CatalogEntry49 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144264));

    public static readonly DataNode CatalogEntry50 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144257));

    public static readonly DataNode CatalogEntry51 = CatalogEntry24.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144318));

    /// <summary>
    /// Third and largest branch, id 2071172170; entries 54 through 99, forty-six in all, are
    /// derived from it.
    /// </summary>
    public static readonly DataNode CatalogEntry52 = CatalogEntry00.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    /// <summary>
    /// An alias, not a new node: it holds what CatalogEntry52 holds, so it has no id of its own,
    /// and the entries derived from this branch start at 54.
    /// </summary>
    public static readonly DataNode CatalogEntry53 = CatalogEntry52;

    public static readonly DataNode CatalogEntry54 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode CatalogEntry55 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    /// <summary>
    /// Derived with 2071172170, the same id as CatalogEntry52 itself.
    /// </summary>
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

    /// <summary>
    /// Entries 73 to 75 appear only in this branch. They sit between two ids that stand side by
    /// side in the first branch, as CatalogEntry20 and CatalogEntry21.
    /// </summary>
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

    /// <summary>
    /// Entries 86 to 93, ids 2071172518 through 2071175116, are likewise passed under no other
    /// parent. From 94 on, this branch rejoins the ids of CatalogEntry43 to 48.
    /// </summary>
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

    /// <summary>
    /// Last entry of the third branch. Its id 2071144275 is also CatalogEntry48's, while
    /// CatalogEntry49 to 51 have no counterpart here.
    /// </summary>
    public static readonly DataNode CatalogEntry99 = CatalogEntry52.__nba201b661ec4d725c433aee3(StringTable.vqk(2071144275));

    /// <summary>
    /// Fourth branch, id 2071172162, with only three entries, which take the first three ids of the
    /// run.
    /// </summary>
    public static readonly DataNode CatalogEntry100 = CatalogEntry00.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));

    public static readonly DataNode CatalogEntry101 = CatalogEntry100.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

    public static readonly DataNode CatalogEntry102 = CatalogEntry100.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

    /// <summary>
    /// Last derived entry. Primary, Secondary and any later field that reads these entries must
    /// stay declared after them, since static initializers run from top to bottom.
    /// </summary>
    public static readonly DataNode CatalogEntry103 = CatalogEntry100.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

    /// <summary>
    /// The digests of the one-time signature profiles: SHA-256 (hash algorithm 1) and SHAKE256
    /// (hash algorithm 12).
    /// </summary>
    public static readonly DataNode Primary = CatalogEntry02;

    /// <summary>
    /// Holds the same value as CatalogEntry13, so that entry can be reached under both names.
    /// </summary>
    public static readonly DataNode Secondary = CatalogEntry13;

    // Identifiers read elsewhere that the table did not hold; each stands as its own
    // identifier named after the table and member.
    public static readonly DataNode babl = new DataNode(nameof(CatalogNodes) + "." + nameof(babl));
    /// <summary>
    /// nameof follows any rename, so renaming a field in this block also changes the string its
    /// node is made from; babm, for instance, is made from "CatalogNodes.babm".
    /// </summary>
    public static readonly DataNode babm = new DataNode(nameof(CatalogNodes) + "." + nameof(babm));
    public static readonly DataNode babn = new DataNode(nameof(CatalogNodes) + "." + nameof(babn));
    public static readonly DataNode babo = new DataNode(nameof(CatalogNodes) + "." + nameof(babo));
    /// <summary>
    /// Babp to Babv are made from their own capitalised names and have no lowercase twin. Babl,
    /// Babm, Babn, Babo and Babw below, by contrast, are aliases of lowercase fields.
    /// </summary>
    public static readonly DataNode Babp = new DataNode(nameof(CatalogNodes) + "." + nameof(Babp));
    public static readonly DataNode Babq = new DataNode(nameof(CatalogNodes) + "." + nameof(Babq));
    public static readonly DataNode Babr = new DataNode(nameof(CatalogNodes) + "." + nameof(Babr));
    public static readonly DataNode Babs = new DataNode(nameof(CatalogNodes) + "." + nameof(Babs));
    public static readonly DataNode Babt = new DataNode(nameof(CatalogNodes) + "." + nameof(Babt));
    public static readonly DataNode Babu = new DataNode(nameof(CatalogNodes) + "." + nameof(Babu));
    public static readonly DataNode Babv = new DataNode(nameof(CatalogNodes) + "." + nameof(Babv));
    /// <summary>
    /// babw stands apart from babl to babo in declaration order, but it too gets a capitalised
    /// alias, Babw, below.
    /// </summary>
    public static readonly DataNode babw = new DataNode(nameof(CatalogNodes) + "." + nameof(babw));
    /// <summary>
    /// The nodes in this block are built from strings alone and derived from no other node, so
    /// their order among themselves does not matter; only the aliases at the end depend on it.
    /// </summary>
    public static readonly DataNode badl = new DataNode(nameof(CatalogNodes) + "." + nameof(badl));
    public static readonly DataNode badm = new DataNode(nameof(CatalogNodes) + "." + nameof(badm));
    public static readonly DataNode badn = new DataNode(nameof(CatalogNodes) + "." + nameof(badn));
    public static readonly DataNode bado = new DataNode(nameof(CatalogNodes) + "." + nameof(bado));
    public static readonly DataNode badp = new DataNode(nameof(CatalogNodes) + "." + nameof(badp));
    public static readonly DataNode badr = new DataNode(nameof(CatalogNodes) + "." + nameof(badr));
    public static readonly DataNode bads = new DataNode(nameof(CatalogNodes) + "." + nameof(bads));
    public static readonly DataNode badt = new DataNode(nameof(CatalogNodes) + "." + nameof(badt));
    public static readonly DataNode badu = new DataNode(nameof(CatalogNodes) + "." + nameof(badu));
    public static readonly DataNode badv = new DataNode(nameof(CatalogNodes) + "." + nameof(badv));
    public static readonly DataNode badw = new DataNode(nameof(CatalogNodes) + "." + nameof(badw));
    public static readonly DataNode badx = new DataNode(nameof(CatalogNodes) + "." + nameof(badx));
    public static readonly DataNode bady = new DataNode(nameof(CatalogNodes) + "." + nameof(bady));
    public static readonly DataNode badz = new DataNode(nameof(CatalogNodes) + "." + nameof(badz));
    public static readonly DataNode baea = new DataNode(nameof(CatalogNodes) + "." + nameof(baea));
    /// <summary>
    /// CatalogEntry2 to CatalogEntry9 are separate nodes made from names like
    /// "CatalogNodes.CatalogEntry2". They are not the tree entries CatalogEntry02 to
    /// CatalogEntry09, whose names differ only by the leading zero.
    /// </summary>
    public static readonly DataNode CatalogEntry2 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogEntry2));
    public static readonly DataNode CatalogEntry3 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogEntry3));
    public static readonly DataNode CatalogEntry4 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogEntry4));
    public static readonly DataNode CatalogEntry5 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogEntry5));
    public static readonly DataNode CatalogEntry6 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogEntry6));
    public static readonly DataNode CatalogEntry7 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogEntry7));
    public static readonly DataNode CatalogEntry8 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogEntry8));
    public static readonly DataNode CatalogEntry9 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogEntry9));
    /// <summary>
    /// The CatalogRoot fields are also made from their own names; none is derived from
    /// CatalogEntry00 or from another CatalogRoot field.
    /// </summary>
    public static readonly DataNode CatalogRoot01 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogRoot01));
    public static readonly DataNode CatalogRoot02 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogRoot02));
    public static readonly DataNode CatalogRoot03 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogRoot03));
    public static readonly DataNode CatalogRoot04 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogRoot04));
    public static readonly DataNode CatalogRoot05 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogRoot05));
    public static readonly DataNode CatalogRoot06 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogRoot06));
    public static readonly DataNode CatalogRoot07 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogRoot07));
    public static readonly DataNode CatalogRoot08 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogRoot08));
    public static readonly DataNode CatalogRoot09 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogRoot09));
    public static readonly DataNode CatalogRoot10 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogRoot10));
    public static readonly DataNode CatalogRoot11 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogRoot11));
    public static readonly DataNode CatalogRoot12 = new DataNode(nameof(CatalogNodes) + "." + nameof(CatalogRoot12));
    /// <summary>
    /// Node1 to Node6 follow the same pattern, each made from its own qualified name.
    /// </summary>
    public static readonly DataNode Node1 = new DataNode(nameof(CatalogNodes) + "." + nameof(Node1));
    public static readonly DataNode Node2 = new DataNode(nameof(CatalogNodes) + "." + nameof(Node2));
    public static readonly DataNode Node3 = new DataNode(nameof(CatalogNodes) + "." + nameof(Node3));
    public static readonly DataNode Node4 = new DataNode(nameof(CatalogNodes) + "." + nameof(Node4));
    public static readonly DataNode Node5 = new DataNode(nameof(CatalogNodes) + "." + nameof(Node5));
    public static readonly DataNode Node6 = new DataNode(nameof(CatalogNodes) + "." + nameof(Node6));

    // The same identifiers under their capitalised names.
    public static readonly DataNode Babl = babl;
    /// <summary>
    /// Each alias must come after the field it copies. Declared above that field, it would read the
    /// field before its initializer ran and keep the field's default value.
    /// </summary>
    public static readonly DataNode Babm = babm;
    public static readonly DataNode Babn = babn;
    public static readonly DataNode Babo = babo;
    /// <summary>
    /// Babp to Babv need no alias, since their own fields already carry capitalised names.
    /// </summary>
    public static readonly DataNode Babw = babw;
}
