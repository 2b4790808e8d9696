/// <summary>
/// Object identifiers that the code reads from this table. Their texts are not in the code;
/// each stands here as its own identifier named after the table and member.
/// </summary>
internal static class IdentifierSetB
{
    public static readonly DataNode Entry389 = new DataNode(nameof(IdentifierSetB) + "." + nameof(Entry389));
    public static readonly DataNode Entry391 = new DataNode(nameof(IdentifierSetB) + "." + nameof(Entry391));
    public static readonly DataNode Entry393 = new DataNode(nameof(IdentifierSetB) + "." + nameof(Entry393));
}
