/// <summary>
/// Describes a unit system for area whose base unit is Unit30; both interface GetUnit methods hand
/// back that same descriptor, and ToString and DisplayName return one fixed text from TextTables.
/// </summary>
internal readonly struct AreaUnit : IUnitSystem<AreaUnit>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Unit30;

    IUnitDescriptor<AreaUnit> IUnitSystem<AreaUnit>.GetUnit2() => Unit30;

    public static readonly Descriptor5<AreaUnit> Unit30 = new Descriptor5<AreaUnit>(ShortCode.SquareMetre, TextTables.Get(463277419), TextTables.Get(2018837999));
    /// <summary>
    /// Unit31 to Unit33 pass two more numbers that Unit30 omits; Unit33's 0.00064516 equals 0.0254
    /// × 0.0254.
    /// </summary>
    public static readonly Descriptor5<AreaUnit> Unit31 = new Descriptor5<AreaUnit>(ShortCode.SquareMillimetre, TextTables.Get(780258399), TextTables.Get(1370076693), 1e-06, 0);
    public static readonly Descriptor5<AreaUnit> Unit32 = new Descriptor5<AreaUnit>(ShortCode.SquareCentimetre, TextTables.Get(2035140854), TextTables.Get(1673070198), 0.0001, 0);
    public static readonly Descriptor5<AreaUnit> Unit33 = new Descriptor5<AreaUnit>(ShortCode.SquareInch, TextTables.Get(2014368237), TextTables.Get(1842880545), 0.00064516, 0);

    public string DisplayName
    {
        get { return TextTables.Get(755091645); }
    }

    public override string ToString()
    {
        return DisplayName;
    }
}
