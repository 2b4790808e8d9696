/*
 * Holds an identifier node, an optional label and a value set; DefaultOid is a child of
 * DefinitionSet.Flags named by a table string.
 */
#pragma warning disable

internal sealed class AlgorithmEntry
    : AdapterBase
{
    public static readonly DataNode DefaultOid = DefinitionSet.Flags.Child(StringTable.Get(2071172322));

    private readonly DataNode identifier;
    private readonly LabelBase label;
    private readonly ValueSet values;

    public AlgorithmEntry(DataNode value, string str, ValueSet values)
    {
        this.identifier = value;
        // A null string leaves label null instead of wrapping it in a LabelBase.
        this.label = str == null ? null : new LabelBase(str, true);
        this.values = values;
    }
}
