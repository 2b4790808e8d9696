internal sealed partial class KeyOption : DataNode
{
    /// <summary>
    /// Static initializers run in textual order, so the shared prefix must stay above Primary and
    /// Secondary, which concatenate it.
    /// </summary>
    private static readonly string prefix = Resources2.xsf.__nba201b661ec4d725c433aee3(StringTable.vqk(2071172274)).zwc();
    public static readonly KeyOption Primary = new KeyOption(string.Concat(prefix, StringTable.vqk(2071188910)));
    public static readonly KeyOption Secondary = new KeyOption(string.Concat(prefix, StringTable.vqk(2071188903)));
}
