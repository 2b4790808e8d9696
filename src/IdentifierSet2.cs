/// <summary>
/// Defines three identifier nodes; Root is declared first, so static initialisation sets it before
/// Kind and Variant branch from it.
/// </summary>
internal sealed class IdentifierSet2
{
    public static readonly DataNode Root = Resources2.GroupF.Branch(StringTable.Get(2071172107));
    public static readonly DataNode Kind = Root.Branch(StringTable.Get(2071172322));
    public static readonly DataNode Variant = Root.Branch(StringTable.Get(2071172274));
}
