/// <summary>
/// Object identifiers that the code reads from this table. Their texts are not in the code;
/// each stands here as its own identifier named after the table and member.
/// </summary>
internal static class TypeGroupE
{
    public static readonly DataNode aync = new DataNode(nameof(TypeGroupE) + "." + nameof(aync));
    public static readonly DataNode aynd = new DataNode(nameof(TypeGroupE) + "." + nameof(aynd));
    public static readonly DataNode ayne = new DataNode(nameof(TypeGroupE) + "." + nameof(ayne));
    public static readonly DataNode aynf = new DataNode(nameof(TypeGroupE) + "." + nameof(aynf));
    public static readonly DataNode ayng = new DataNode(nameof(TypeGroupE) + "." + nameof(ayng));
    public static readonly DataNode aynh = new DataNode(nameof(TypeGroupE) + "." + nameof(aynh));
    public static readonly DataNode ayni = new DataNode(nameof(TypeGroupE) + "." + nameof(ayni));
    public static readonly DataNode aynj = new DataNode(nameof(TypeGroupE) + "." + nameof(aynj));
    public static readonly DataNode aynk = new DataNode(nameof(TypeGroupE) + "." + nameof(aynk));
    public static readonly DataNode aynl = new DataNode(nameof(TypeGroupE) + "." + nameof(aynl));
    public static readonly DataNode Entry340 = new DataNode(nameof(TypeGroupE) + "." + nameof(Entry340));
    public static readonly DataNode Entry341 = new DataNode(nameof(TypeGroupE) + "." + nameof(Entry341));
    public static readonly DataNode Entry342 = new DataNode(nameof(TypeGroupE) + "." + nameof(Entry342));
    public static readonly DataNode Entry343 = new DataNode(nameof(TypeGroupE) + "." + nameof(Entry343));
    public static readonly DataNode Entry344 = new DataNode(nameof(TypeGroupE) + "." + nameof(Entry344));
    public static readonly DataNode Entry345 = new DataNode(nameof(TypeGroupE) + "." + nameof(Entry345));
    public static readonly DataNode Entry346 = new DataNode(nameof(TypeGroupE) + "." + nameof(Entry346));
    public static readonly DataNode Entry347 = new DataNode(nameof(TypeGroupE) + "." + nameof(Entry347));
    public static readonly DataNode Entry348 = new DataNode(nameof(TypeGroupE) + "." + nameof(Entry348));
    public static readonly DataNode Entry349 = new DataNode(nameof(TypeGroupE) + "." + nameof(Entry349));
    public static readonly DataNode Member10 = new DataNode(nameof(TypeGroupE) + "." + nameof(Member10));
    public static readonly DataNode Member11 = new DataNode(nameof(TypeGroupE) + "." + nameof(Member11));
    public static readonly DataNode Member2 = new DataNode(nameof(TypeGroupE) + "." + nameof(Member2));
    public static readonly DataNode Member3 = new DataNode(nameof(TypeGroupE) + "." + nameof(Member3));
    public static readonly DataNode Member4 = new DataNode(nameof(TypeGroupE) + "." + nameof(Member4));
    public static readonly DataNode Member5 = new DataNode(nameof(TypeGroupE) + "." + nameof(Member5));
    public static readonly DataNode Member6 = new DataNode(nameof(TypeGroupE) + "." + nameof(Member6));
    public static readonly DataNode Member7 = new DataNode(nameof(TypeGroupE) + "." + nameof(Member7));
    public static readonly DataNode Member8 = new DataNode(nameof(TypeGroupE) + "." + nameof(Member8));
    public static readonly DataNode Member9 = new DataNode(nameof(TypeGroupE) + "." + nameof(Member9));
    public static readonly DataNode Oid01 = new DataNode(nameof(TypeGroupE) + "." + nameof(Oid01));
    public static readonly DataNode Oid02 = new DataNode(nameof(TypeGroupE) + "." + nameof(Oid02));
    public static readonly DataNode Oid03 = new DataNode(nameof(TypeGroupE) + "." + nameof(Oid03));
    public static readonly DataNode Oid04 = new DataNode(nameof(TypeGroupE) + "." + nameof(Oid04));
    public static readonly DataNode Oid05 = new DataNode(nameof(TypeGroupE) + "." + nameof(Oid05));
    public static readonly DataNode Oid06 = new DataNode(nameof(TypeGroupE) + "." + nameof(Oid06));
    public static readonly DataNode Oid07 = new DataNode(nameof(TypeGroupE) + "." + nameof(Oid07));
    public static readonly DataNode Oid08 = new DataNode(nameof(TypeGroupE) + "." + nameof(Oid08));
    public static readonly DataNode Oid09 = new DataNode(nameof(TypeGroupE) + "." + nameof(Oid09));
    public static readonly DataNode Oid10 = new DataNode(nameof(TypeGroupE) + "." + nameof(Oid10));
}
