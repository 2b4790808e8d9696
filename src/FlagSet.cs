/// <summary>
/// DisplayName and ToString return the same text-table entry, whatever the instance holds.
/// </summary>
internal readonly struct FlagSet
    : IUnitSystem<FlagSet>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Definition;

    IUnitDescriptor<FlagSet> IUnitSystem<FlagSet>.GetUnit2() => Definition;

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
