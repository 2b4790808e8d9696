/// <summary>
/// A unit system whose base unit, FirstEntry, is returned by both interface methods. SecondEntry
/// also carries AngleConstants.Default and -2. DisplayName and ToString return the same TextTables
/// text.
/// </summary>
internal readonly struct KindUnsigned : IUnitSystem<KindUnsigned>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => FirstEntry;

    IUnitDescriptor<KindUnsigned> IUnitSystem<KindUnsigned>.GetUnit2() => FirstEntry;

    public static readonly Descriptor5<KindUnsigned> FirstEntry = new Descriptor5<KindUnsigned>(ShortCode.UnsignedPrimary, TextTables.Get(1369601872), TextTables.Get(1396481044));
    public static readonly Descriptor5<KindUnsigned> SecondEntry = new Descriptor5<KindUnsigned>(ShortCode.UnsignedSecondary, TextTables.Get(269293290), TextTables.Get(929914274), AngleConstants.Default, -2);

    public string DisplayName
    {
        get { return TextTables.Get(1549232399); }
    }

    public override string ToString()
    {
        return DisplayName;
    }
}
