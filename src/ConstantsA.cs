/// <summary>
/// Holds shared identifier nodes as static fields, built once when the type is first used. The
/// first twelve take their text from the string table. The rest are built from the class name and
/// their own member name, such as "ConstantsA.Value5", so their texts differ from one another. Anjk
/// is assigned the very same node object as anjk, so the two are one reference.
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

    // Identifiers read elsewhere that the table did not hold; each stands as its own
    // identifier named after the table and member.
    public static readonly DataNode anjc = new DataNode(nameof(ConstantsA) + "." + nameof(anjc));
    public static readonly DataNode anjd = new DataNode(nameof(ConstantsA) + "." + nameof(anjd));
    public static readonly DataNode anje = new DataNode(nameof(ConstantsA) + "." + nameof(anje));
    public static readonly DataNode anjk = new DataNode(nameof(ConstantsA) + "." + nameof(anjk));
    public static readonly DataNode anjl = new DataNode(nameof(ConstantsA) + "." + nameof(anjl));
    public static readonly DataNode anjm = new DataNode(nameof(ConstantsA) + "." + nameof(anjm));
    public static readonly DataNode DefaultId = new DataNode(nameof(ConstantsA) + "." + nameof(DefaultId));
    public static readonly DataNode Entry = new DataNode(nameof(ConstantsA) + "." + nameof(Entry));
    public static readonly DataNode Entry236 = new DataNode(nameof(ConstantsA) + "." + nameof(Entry236));
    public static readonly DataNode Entry237 = new DataNode(nameof(ConstantsA) + "." + nameof(Entry237));
    public static readonly DataNode Entry238 = new DataNode(nameof(ConstantsA) + "." + nameof(Entry238));
    public static readonly DataNode Entry244 = new DataNode(nameof(ConstantsA) + "." + nameof(Entry244));
    public static readonly DataNode Entry245 = new DataNode(nameof(ConstantsA) + "." + nameof(Entry245));
    public static readonly DataNode Entry246 = new DataNode(nameof(ConstantsA) + "." + nameof(Entry246));
    public static readonly DataNode PrimaryIdentifier = new DataNode(nameof(ConstantsA) + "." + nameof(PrimaryIdentifier));
    public static readonly DataNode TypeD = new DataNode(nameof(ConstantsA) + "." + nameof(TypeD));
    public static readonly DataNode Value1 = new DataNode(nameof(ConstantsA) + "." + nameof(Value1));
    public static readonly DataNode Value10 = new DataNode(nameof(ConstantsA) + "." + nameof(Value10));
    public static readonly DataNode Value11 = new DataNode(nameof(ConstantsA) + "." + nameof(Value11));
    public static readonly DataNode Value5 = new DataNode(nameof(ConstantsA) + "." + nameof(Value5));
    public static readonly DataNode Value6 = new DataNode(nameof(ConstantsA) + "." + nameof(Value6));
    public static readonly DataNode Value7 = new DataNode(nameof(ConstantsA) + "." + nameof(Value7));
    public static readonly DataNode Value8 = new DataNode(nameof(ConstantsA) + "." + nameof(Value8));
    public static readonly DataNode Value9 = new DataNode(nameof(ConstantsA) + "." + nameof(Value9));

    // The same identifiers under their capitalised names.
    public static readonly DataNode Anjk = anjk;
}
