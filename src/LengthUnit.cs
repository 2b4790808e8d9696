/// <summary>
/// Describes a length unit system. Both explicit interface GetUnit members return Meter, which
/// makes it the base unit, while Kilometer and Mile each pass two extra numeric arguments that
/// Meter omits.
/// </summary>
internal readonly struct LengthUnit : IUnitSystem<LengthUnit>, IUnitProvider {
    IDisplayable IUnitProvider.GetUnit() => Meter;

    IUnitDescriptor<LengthUnit> IUnitSystem<LengthUnit>.GetUnit2() => Meter;

    public static readonly UnitInfo<LengthUnit> Meter = new UnitInfo<LengthUnit>(ShortCode.Meter, TextTables.Get(208485144), TextTables.Get(2100537352));
    public static readonly UnitInfo<LengthUnit> Kilometer = new UnitInfo<LengthUnit>(ShortCode.Kilometer, TextTables.Get(1432516725), TextTables.Get(928339234), 0.001, -3);
    public static readonly UnitInfo<LengthUnit> Mile = new UnitInfo<LengthUnit>(ShortCode.Mile, TextTables.Get(1118111432), TextTables.Get(53047509), 0.000621371192237334, -3);
    public string DisplayName {
        get {
            return TextTables.Get(1980686334);
        }
    }
    /// <summary>
    /// Returns the type-level DisplayName, which is the same for every instance and is not the name
    /// of any particular unit.
    /// </summary>
    public override string ToString() {
        return DisplayName;
    }
}
