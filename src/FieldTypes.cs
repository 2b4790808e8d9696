/// <summary>
/// Object identifiers that the code reads from this table. Their texts are not in the code;
/// each stands here as its own identifier named after the table and member.
/// </summary>
internal static class FieldTypes
{
    public static readonly DataNode Field14 = new DataNode(nameof(FieldTypes) + "." + nameof(Field14));
    public static readonly DataNode Field15 = new DataNode(nameof(FieldTypes) + "." + nameof(Field15));
    public static readonly DataNode Field16 = new DataNode(nameof(FieldTypes) + "." + nameof(Field16));
}
