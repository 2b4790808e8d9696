/// <summary>
/// Object identifiers that the code reads from this table. Their texts are not in the code;
/// each stands here as its own identifier named after the table and member.
/// </summary>
internal static class ErrorCodes
{
    public static readonly DataNode Code01 = new DataNode(nameof(ErrorCodes) + "." + nameof(Code01));
    public static readonly DataNode Code03 = new DataNode(nameof(ErrorCodes) + "." + nameof(Code03));
    public static readonly DataNode Code10 = new DataNode(nameof(ErrorCodes) + "." + nameof(Code10));
    public static readonly DataNode Code14 = new DataNode(nameof(ErrorCodes) + "." + nameof(Code14));
    public static readonly DataNode Code19 = new DataNode(nameof(ErrorCodes) + "." + nameof(Code19));
    public static readonly DataNode Code21 = new DataNode(nameof(ErrorCodes) + "." + nameof(Code21));
    public static readonly DataNode Code25 = new DataNode(nameof(ErrorCodes) + "." + nameof(Code25));
}
