/// <summary>
/// Object identifiers that the code reads from this table. Their texts are not in the code;
/// each stands here as its own identifier named after the table and member.
/// </summary>
internal static class ConstantsH
{
    public static readonly DataNode Entry349 = new DataNode(nameof(ConstantsH) + "." + nameof(Entry349));
    public static readonly DataNode Entry350 = new DataNode(nameof(ConstantsH) + "." + nameof(Entry350));
    public static readonly DataNode Entry351 = new DataNode(nameof(ConstantsH) + "." + nameof(Entry351));
    public static readonly DataNode Entry352 = new DataNode(nameof(ConstantsH) + "." + nameof(Entry352));
    public static readonly DataNode Entry354 = new DataNode(nameof(ConstantsH) + "." + nameof(Entry354));
    public static readonly DataNode Entry355 = new DataNode(nameof(ConstantsH) + "." + nameof(Entry355));
    public static readonly DataNode Entry356 = new DataNode(nameof(ConstantsH) + "." + nameof(Entry356));
    public static readonly DataNode Oid01 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid01));
    public static readonly DataNode Oid02 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid02));
    public static readonly DataNode Oid03 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid03));
    public static readonly DataNode Oid04 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid04));
    public static readonly DataNode Oid05 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid05));
    public static readonly DataNode Oid06 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid06));
    public static readonly DataNode Oid07 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid07));
    public static readonly DataNode Oid08 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid08));
    public static readonly DataNode Oid09 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid09));
    public static readonly DataNode Oid10 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid10));
    public static readonly DataNode Oid11 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid11));
    public static readonly DataNode Oid12 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid12));
    public static readonly DataNode Oid13 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid13));
    public static readonly DataNode Oid14 = new DataNode(nameof(ConstantsH) + "." + nameof(Oid14));
    public static readonly DataNode Rnl = new DataNode(nameof(ConstantsH) + "." + nameof(Rnl));
    public static readonly DataNode Rnm = new DataNode(nameof(ConstantsH) + "." + nameof(Rnm));
    public static readonly DataNode Rnn = new DataNode(nameof(ConstantsH) + "." + nameof(Rnn));
    public static readonly DataNode rnq = new DataNode(nameof(ConstantsH) + "." + nameof(rnq));
    public static readonly DataNode rnr = new DataNode(nameof(ConstantsH) + "." + nameof(rnr));
    public static readonly DataNode rns = new DataNode(nameof(ConstantsH) + "." + nameof(rns));
    public static readonly DataNode rnu = new DataNode(nameof(ConstantsH) + "." + nameof(rnu));
    public static readonly DataNode rnv = new DataNode(nameof(ConstantsH) + "." + nameof(rnv));
    public static readonly DataNode Value1 = new DataNode(nameof(ConstantsH) + "." + nameof(Value1));
    public static readonly DataNode Value11 = new DataNode(nameof(ConstantsH) + "." + nameof(Value11));
    public static readonly DataNode Value12 = new DataNode(nameof(ConstantsH) + "." + nameof(Value12));
    public static readonly DataNode Value13 = new DataNode(nameof(ConstantsH) + "." + nameof(Value13));
    public static readonly DataNode Value16 = new DataNode(nameof(ConstantsH) + "." + nameof(Value16));
    public static readonly DataNode Value17 = new DataNode(nameof(ConstantsH) + "." + nameof(Value17));
    public static readonly DataNode Value18 = new DataNode(nameof(ConstantsH) + "." + nameof(Value18));
    public static readonly DataNode Value2 = new DataNode(nameof(ConstantsH) + "." + nameof(Value2));
    public static readonly DataNode Value3 = new DataNode(nameof(ConstantsH) + "." + nameof(Value3));
}
