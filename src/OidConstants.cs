/*
 * Two identifier nodes, each built once from a table string when the class initializes.
 */
#pragma warning disable

internal static class OidConstants
{
    public static readonly DataNode PrimaryOid = new DataNode(StringTable.Get(2071143763));
    public static readonly DataNode SecondaryOid = new DataNode(StringTable.Get(2071143805));
}
