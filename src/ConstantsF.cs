abstract class ConstantsF
{
	/// <summary>
	/// A tree of nodes: Root, one Group under it, and subgroups A to L under Group. Each field is
	/// built from the node above it.
	/// </summary>
	public static readonly DataNode Root = new DataNode(StringTable.vqk(2071147333));

	/// <summary>
	/// Static fields initialise in textual order, so each parent must be declared above its
	/// children. Moving a line can leave a parent null when its child is created.
	/// </summary>
	public static readonly DataNode Group = Root.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

	public static readonly DataNode GroupA = Group.__nba201b661ec4d725c433aee3(StringTable.vqk(2071147381));

	public static readonly DataNode GroupB = Group.__nba201b661ec4d725c433aee3(StringTable.vqk(2071147361));

	public static readonly DataNode GroupC = Group.__nba201b661ec4d725c433aee3(StringTable.vqk(2071147293));

	public static readonly DataNode GroupD = Group.__nba201b661ec4d725c433aee3(StringTable.vqk(2071147273));

	public static readonly DataNode GroupE = Group.__nba201b661ec4d725c433aee3(StringTable.vqk(2071147269));

	public static readonly DataNode GroupF = Group.__nba201b661ec4d725c433aee3(StringTable.vqk(2071147313));

	public static readonly DataNode GroupG = Group.__nba201b661ec4d725c433aee3(StringTable.vqk(2071147309));

	public static readonly DataNode GroupH = Group.__nba201b661ec4d725c433aee3(StringTable.vqk(2071146713));

	public static readonly DataNode GroupI = Group.__nba201b661ec4d725c433aee3(StringTable.vqk(2071146709));

	/// <summary>
	/// The same string keys recur under I, J and K, and the first key is also Group's own. Names
	/// are therefore distinct only within one parent.
	/// </summary>
	public static readonly DataNode GroupIA = GroupI.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

	public static readonly DataNode GroupIB = GroupI.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

	public static readonly DataNode GroupJ = Group.__nba201b661ec4d725c433aee3(StringTable.vqk(2071146691));

	public static readonly DataNode GroupJA = GroupJ.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

	public static readonly DataNode GroupJB = GroupJ.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

	public static readonly DataNode GroupJC = GroupJ.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

	public static readonly DataNode GroupJD = GroupJ.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172162));

	public static readonly DataNode GroupK = Group.__nba201b661ec4d725c433aee3(StringTable.vqk(2071146751));

	public static readonly DataNode GroupKA = GroupK.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172322));

	public static readonly DataNode GroupKB = GroupK.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274));

	public static readonly DataNode GroupKC = GroupK.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172170));

	public static readonly DataNode GroupL = Group.__nba201b661ec4d725c433aee3(StringTable.vqk(2071146731));

    // Identifiers read elsewhere that the table did not hold; each stands as its own
    // identifier named after the table and member.
    public static readonly DataNode Anhp = new DataNode(nameof(ConstantsF) + "." + nameof(Anhp));
    public static readonly DataNode Anhq = new DataNode(nameof(ConstantsF) + "." + nameof(Anhq));
    public static readonly DataNode anhr = new DataNode(nameof(ConstantsF) + "." + nameof(anhr));
    public static readonly DataNode anhs = new DataNode(nameof(ConstantsF) + "." + nameof(anhs));
    public static readonly DataNode Entry193 = new DataNode(nameof(ConstantsF) + "." + nameof(Entry193));
    public static readonly DataNode Entry194 = new DataNode(nameof(ConstantsF) + "." + nameof(Entry194));
    public static readonly DataNode Entry197 = new DataNode(nameof(ConstantsF) + "." + nameof(Entry197));
    public static readonly DataNode Entry198 = new DataNode(nameof(ConstantsF) + "." + nameof(Entry198));
    public static readonly DataNode Entry199 = new DataNode(nameof(ConstantsF) + "." + nameof(Entry199));
    public static readonly DataNode Entry200 = new DataNode(nameof(ConstantsF) + "." + nameof(Entry200));
    public static readonly DataNode Value1 = new DataNode(nameof(ConstantsF) + "." + nameof(Value1));
    public static readonly DataNode Value11 = new DataNode(nameof(ConstantsF) + "." + nameof(Value11));
    public static readonly DataNode Value12 = new DataNode(nameof(ConstantsF) + "." + nameof(Value12));
    public static readonly DataNode Value13 = new DataNode(nameof(ConstantsF) + "." + nameof(Value13));
    public static readonly DataNode Value14 = new DataNode(nameof(ConstantsF) + "." + nameof(Value14));
    public static readonly DataNode Value17 = new DataNode(nameof(ConstantsF) + "." + nameof(Value17));
    public static readonly DataNode Value18 = new DataNode(nameof(ConstantsF) + "." + nameof(Value18));
    public static readonly DataNode Value2 = new DataNode(nameof(ConstantsF) + "." + nameof(Value2));
}
