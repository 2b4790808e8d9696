/// <summary>
/// Object identifiers that the code reads from this table. Their texts are not in the code;
/// each stands here as its own identifier named after the table and member.
/// </summary>
internal static class ConstantsE
{
    public static readonly DataNode Algo = new DataNode(nameof(ConstantsE) + "." + nameof(Algo));
    public static readonly DataNode Algz = new DataNode(nameof(ConstantsE) + "." + nameof(Algz));
    public static readonly DataNode Alha = new DataNode(nameof(ConstantsE) + "." + nameof(Alha));
    public static readonly DataNode alhb = new DataNode(nameof(ConstantsE) + "." + nameof(alhb));
    public static readonly DataNode alhc = new DataNode(nameof(ConstantsE) + "." + nameof(alhc));
    public static readonly DataNode Entry170 = new DataNode(nameof(ConstantsE) + "." + nameof(Entry170));
    public static readonly DataNode Entry181 = new DataNode(nameof(ConstantsE) + "." + nameof(Entry181));
    public static readonly DataNode Entry182 = new DataNode(nameof(ConstantsE) + "." + nameof(Entry182));
    public static readonly DataNode Entry183 = new DataNode(nameof(ConstantsE) + "." + nameof(Entry183));
    public static readonly DataNode Entry184 = new DataNode(nameof(ConstantsE) + "." + nameof(Entry184));
    public static readonly DataNode Entry193 = new DataNode(nameof(ConstantsE) + "." + nameof(Entry193));
    public static readonly DataNode Entry194 = new DataNode(nameof(ConstantsE) + "." + nameof(Entry194));
    public static readonly DataNode Entry195 = new DataNode(nameof(ConstantsE) + "." + nameof(Entry195));
    public static readonly DataNode Entry196 = new DataNode(nameof(ConstantsE) + "." + nameof(Entry196));
    public static readonly DataNode Entry197 = new DataNode(nameof(ConstantsE) + "." + nameof(Entry197));
    public static readonly DataNode EntryA = new DataNode(nameof(ConstantsE) + "." + nameof(EntryA));
    public static readonly DataNode EntryB = new DataNode(nameof(ConstantsE) + "." + nameof(EntryB));
    public static readonly DataNode Fifth = new DataNode(nameof(ConstantsE) + "." + nameof(Fifth));
    public static readonly DataNode First = new DataNode(nameof(ConstantsE) + "." + nameof(First));
    public static readonly DataNode Fourth = new DataNode(nameof(ConstantsE) + "." + nameof(Fourth));
    public static readonly DataNode Oid01 = new DataNode(nameof(ConstantsE) + "." + nameof(Oid01));
    public static readonly DataNode Oid14 = new DataNode(nameof(ConstantsE) + "." + nameof(Oid14));
    public static readonly DataNode Oid15 = new DataNode(nameof(ConstantsE) + "." + nameof(Oid15));
    public static readonly DataNode Second = new DataNode(nameof(ConstantsE) + "." + nameof(Second));
    public static readonly DataNode Third = new DataNode(nameof(ConstantsE) + "." + nameof(Third));
    public static readonly DataNode Value1 = new DataNode(nameof(ConstantsE) + "." + nameof(Value1));
    public static readonly DataNode Value14 = new DataNode(nameof(ConstantsE) + "." + nameof(Value14));
    public static readonly DataNode Value18 = new DataNode(nameof(ConstantsE) + "." + nameof(Value18));
    public static readonly DataNode Value2 = new DataNode(nameof(ConstantsE) + "." + nameof(Value2));
    public static readonly DataNode Value27 = new DataNode(nameof(ConstantsE) + "." + nameof(Value27));
    public static readonly DataNode Value28 = new DataNode(nameof(ConstantsE) + "." + nameof(Value28));
    public static readonly DataNode Value3 = new DataNode(nameof(ConstantsE) + "." + nameof(Value3));
}
