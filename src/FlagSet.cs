/// <summary>
/// DisplayName and ToString return the same text-table entry, whatever the instance holds.
/// </summary>
internal readonly struct FlagSet
    : IUnitSystem<FlagSet>, IUnitProvider
{
    public static readonly Descriptor5<FlagSet> Definition = new Descriptor5<FlagSet>(
        (ShortCode)(byte)170,
        TextTables.Get(922421116),
        TextTables.Get(1781585992));

    public string DisplayName
    {
        get { return TextTables.Get(1684142602); }
    }

    public override string ToString()
    {
        return DisplayName;
    }
}
