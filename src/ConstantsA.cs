/// <summary>
/// Each node is created once when the class is first used and then shared. Being abstract, the
/// class itself is never instantiated.
/// </summary>
internal abstract class ConstantsA
{
	public static readonly DataNode Oid01 = new DataNode(StringTable.Get(2071145257));

	public static readonly DataNode Oid02 = new DataNode(StringTable.Get(2071144668));

	public static readonly DataNode Oid03 = new DataNode(StringTable.Get(2071144643));

	public static readonly DataNode Oid04 = new DataNode(StringTable.Get(2071144694));

	public static readonly DataNode Oid05 = new DataNode(StringTable.Get(2071144677));

	public static readonly DataNode Oid06 = new DataNode(StringTable.Get(2071144584));

	public static readonly DataNode Oid07 = new DataNode(StringTable.Get(2071144639));

	public static readonly DataNode Oid08 = new DataNode(StringTable.Get(2071144610));

	public static readonly DataNode Oid09 = new DataNode(StringTable.Get(2071144534));

	public static readonly DataNode Oid10 = new DataNode(StringTable.Get(2071144570));

	public static readonly DataNode Oid11 = new DataNode(StringTable.Get(2071144558));

	public static readonly DataNode Oid12 = new DataNode(StringTable.Get(2071144466));
}
