/// <summary>
/// Describes one filter: an AlgorithmEntry, converted item and node collections, an optional label
/// and a source. It also defines nineteen static DataNode identifiers derived from
/// AlgorithmEntry.DefaultOid. The constructor stores algorithm and source without checks and routes
/// the two arrays through the matching FilterResolver converters.
/// </summary>
internal sealed class FilterDefinition : AdapterBase
{
    private readonly AlgorithmEntry algorithm;
    private readonly BaseWrapper2 items;
    private readonly BaseWrapper2 nodes;
    private readonly TextValue2 label;
    private readonly DataSource2 source;

    public FilterDefinition(
        AlgorithmEntry algorithm,
        Item3[] items,
        DataNode[] nodes,
        string label,
        DataSource2 source)
    {
        this.algorithm = algorithm;
        // Item3 arrays go through ayky, and DataNode arrays go through aykz.
        this.items = FilterResolver.ayky(items);
        this.nodes = FilterResolver.aykz(nodes);
        // A null label stays null rather than becoming a TextValue2. Any other string is wrapped
        // with the flag set to true.
        this.label = label == null ? null : new TextValue2(label, true);
        this.source = source;
    }

    /// <summary>
    /// Each identifier below comes from the same call on AlgorithmEntry.DefaultOid with a different
    /// StringTable entry. All nineteen are created once, in declaration order, when the class first
    /// initializes, and an exception in any of those calls fails the whole type initialization.
    /// </summary>
    public static readonly DataNode ObjectIdentifier01 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));
    public static readonly DataNode ObjectIdentifier02 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));
    public static readonly DataNode ObjectIdentifier03 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));
    public static readonly DataNode ObjectIdentifier04 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));
    public static readonly DataNode ObjectIdentifier05 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172218));
    public static readonly DataNode ObjectIdentifier06 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172210));
    public static readonly DataNode ObjectIdentifier07 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172202));
    public static readonly DataNode ObjectIdentifier08 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172194));
    public static readonly DataNode ObjectIdentifier09 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172122));
    public static readonly DataNode ObjectIdentifier10 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172114));
    public static readonly DataNode ObjectIdentifier11 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172107));
    public static readonly DataNode ObjectIdentifier12 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172096));
    public static readonly DataNode ObjectIdentifier13 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172153));
    public static readonly DataNode ObjectIdentifier14 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172150));
    public static readonly DataNode ObjectIdentifier15 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172143));
    public static readonly DataNode ObjectIdentifier16 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172132));
    public static readonly DataNode ObjectIdentifier17 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172573));
    public static readonly DataNode ObjectIdentifier18 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172554));
    public static readonly DataNode ObjectIdentifier19 = AlgorithmEntry.DefaultOid.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172547));
}
