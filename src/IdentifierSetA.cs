/// <summary>
/// Object identifiers that the code reads from this table. Their texts are not in the code;
/// each stands here as its own identifier named after the table and member.
/// </summary>
internal static class IdentifierSetA
{
    public static readonly DataNode Entry183 = new DataNode(nameof(IdentifierSetA) + "." + nameof(Entry183));
    public static readonly DataNode Entry184 = new DataNode(nameof(IdentifierSetA) + "." + nameof(Entry184));
    public static readonly DataNode Entry185 = new DataNode(nameof(IdentifierSetA) + "." + nameof(Entry185));
    public static readonly DataNode Entry186 = new DataNode(nameof(IdentifierSetA) + "." + nameof(Entry186));
    public static readonly DataNode Entry188 = new DataNode(nameof(IdentifierSetA) + "." + nameof(Entry188));
    public static readonly DataNode Entry189 = new DataNode(nameof(IdentifierSetA) + "." + nameof(Entry189));
    public static readonly DataNode Entry190 = new DataNode(nameof(IdentifierSetA) + "." + nameof(Entry190));
    public static readonly DataNode Entry191 = new DataNode(nameof(IdentifierSetA) + "." + nameof(Entry191));
    public static readonly DataNode Entry192 = new DataNode(nameof(IdentifierSetA) + "." + nameof(Entry192));
}
