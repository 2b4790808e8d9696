/// <summary>
/// A unit system with two descriptors. Primary is the base unit, and both interface GetUnit calls
/// return it. Secondary uses the same descriptor form but passes two extra numeric arguments.
/// DisplayName and ToString give one fixed table string for every value.
/// </summary>
internal readonly struct AuthMethod : IUnitSystem<AuthMethod>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Primary;

    IUnitDescriptor<AuthMethod> IUnitSystem<AuthMethod>.GetUnit2() => Primary;

    public static readonly Descriptor5<AuthMethod> Primary = new Descriptor5<AuthMethod>((ShortCode)(byte)125, TextTables.wfg(2030326432), TextTables.wfg(1621070386));
    public static readonly Descriptor5<AuthMethod> Secondary = new Descriptor5<AuthMethod>((ShortCode)(byte)126, TextTables.wfg(270944222), TextTables.wfg(1703763741), 1.3558179483314003, 0);

    public string DisplayName
    {
        get
        {
            return TextTables.wfg(1196100207);
        }
    }

    public override string ToString()
    {
        return this.DisplayName;
    }
}
