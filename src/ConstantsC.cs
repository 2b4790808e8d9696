/// <summary>
/// Object identifiers that the code reads from this table. Their texts are not in the code;
/// each stands here as its own identifier named after the table and member.
/// </summary>
internal static class ConstantsC
{
    // The two kinds of field a curve is defined over (ANSI X9.62): prime fields and
    // characteristic-two fields. bbvv and bbwb name the same two nodes.
    public static readonly DataNode Oid1 = new DataNode("1.2.840.10045.1.1");
    public static readonly DataNode Oid2 = new DataNode("1.2.840.10045.1.2");
    public static readonly DataNode bbvv = Oid1;
    public static readonly DataNode bbwb = Oid2;

    public static readonly DataNode bbuq = new DataNode(nameof(ConstantsC) + "." + nameof(bbuq));
    public static readonly DataNode bbuu = new DataNode(nameof(ConstantsC) + "." + nameof(bbuu));
    public static readonly DataNode bbuv = new DataNode(nameof(ConstantsC) + "." + nameof(bbuv));
    public static readonly DataNode bbuw = new DataNode(nameof(ConstantsC) + "." + nameof(bbuw));
    public static readonly DataNode bbux = new DataNode(nameof(ConstantsC) + "." + nameof(bbux));
    public static readonly DataNode bbwc = new DataNode(nameof(ConstantsC) + "." + nameof(bbwc));
    public static readonly DataNode bbwd = new DataNode(nameof(ConstantsC) + "." + nameof(bbwd));
    public static readonly DataNode Entry01 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry01));
    public static readonly DataNode Entry02 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry02));
    public static readonly DataNode Entry03 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry03));
    public static readonly DataNode Entry04 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry04));
    public static readonly DataNode Entry05 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry05));
    public static readonly DataNode Entry06 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry06));
    public static readonly DataNode Entry07 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry07));
    public static readonly DataNode Entry10 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry10));
    public static readonly DataNode Entry11 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry11));
    public static readonly DataNode Entry12 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry12));
    public static readonly DataNode Entry13 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry13));
    public static readonly DataNode Entry16 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry16));
    public static readonly DataNode Entry17 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry17));
    public static readonly DataNode Entry18 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry18));
    public static readonly DataNode Entry19 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry19));
    public static readonly DataNode Entry20 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry20));
    public static readonly DataNode Entry22 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry22));
    public static readonly DataNode Entry23 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry23));
    public static readonly DataNode Entry24 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry24));
    public static readonly DataNode Entry25 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry25));
    public static readonly DataNode Entry26 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry26));
    public static readonly DataNode Entry27 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry27));
    public static readonly DataNode Entry28 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry28));
    public static readonly DataNode Entry536 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry536));
    public static readonly DataNode Entry538 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry538));
    public static readonly DataNode Entry540 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry540));
    public static readonly DataNode Entry541 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry541));
    public static readonly DataNode Entry542 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry542));
    public static readonly DataNode Entry543 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry543));
    public static readonly DataNode Entry574 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry574));
    public static readonly DataNode Entry575 = new DataNode(nameof(ConstantsC) + "." + nameof(Entry575));
    public static readonly DataNode EntryA = new DataNode(nameof(ConstantsC) + "." + nameof(EntryA));
    public static readonly DataNode EntryB = new DataNode(nameof(ConstantsC) + "." + nameof(EntryB));
    public static readonly DataNode EntryC = new DataNode(nameof(ConstantsC) + "." + nameof(EntryC));
    public static readonly DataNode OidNode09 = new DataNode(nameof(ConstantsC) + "." + nameof(OidNode09));
    public static readonly DataNode OidNode13 = new DataNode(nameof(ConstantsC) + "." + nameof(OidNode13));
    public static readonly DataNode OidNode14 = new DataNode(nameof(ConstantsC) + "." + nameof(OidNode14));
    public static readonly DataNode OidNode15 = new DataNode(nameof(ConstantsC) + "." + nameof(OidNode15));
    public static readonly DataNode OidNode16 = new DataNode(nameof(ConstantsC) + "." + nameof(OidNode16));
    public static readonly DataNode OidNode48 = new DataNode(nameof(ConstantsC) + "." + nameof(OidNode48));
    public static readonly DataNode Value1 = new DataNode(nameof(ConstantsC) + "." + nameof(Value1));
    public static readonly DataNode Value16 = new DataNode(nameof(ConstantsC) + "." + nameof(Value16));
    public static readonly DataNode Value2 = new DataNode(nameof(ConstantsC) + "." + nameof(Value2));
    public static readonly DataNode Value20 = new DataNode(nameof(ConstantsC) + "." + nameof(Value20));
    public static readonly DataNode Value21 = new DataNode(nameof(ConstantsC) + "." + nameof(Value21));
    public static readonly DataNode Value22 = new DataNode(nameof(ConstantsC) + "." + nameof(Value22));
    public static readonly DataNode Value23 = new DataNode(nameof(ConstantsC) + "." + nameof(Value23));
    public static readonly DataNode Value3 = new DataNode(nameof(ConstantsC) + "." + nameof(Value3));
    public static readonly DataNode Value4 = new DataNode(nameof(ConstantsC) + "." + nameof(Value4));
    public static readonly DataNode Value5 = new DataNode(nameof(ConstantsC) + "." + nameof(Value5));
    public static readonly DataNode Value55 = new DataNode(nameof(ConstantsC) + "." + nameof(Value55));
    public static readonly DataNode Value6 = new DataNode(nameof(ConstantsC) + "." + nameof(Value6));
    public static readonly DataNode Value7 = new DataNode(nameof(ConstantsC) + "." + nameof(Value7));
    public static readonly DataNode Value8 = new DataNode(nameof(ConstantsC) + "." + nameof(Value8));
    public static readonly DataNode Value9 = new DataNode(nameof(ConstantsC) + "." + nameof(Value9));

    // The same identifiers under their capitalised names.
    public static readonly DataNode Bbuq = bbuq;
    public static readonly DataNode Bbwd = bbwd;
}
