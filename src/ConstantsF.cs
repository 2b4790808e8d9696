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
}
