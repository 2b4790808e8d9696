/// <summary>
/// The unit system of plain numbers: its one unit (<see cref="None"/>) stands for values without a
/// unit.
/// </summary>
internal readonly struct KindTime : IUnitSystem<KindTime>, IUnitProvider
{
    public static readonly Descriptor5<KindTime> None = new Descriptor5<KindTime>(ShortCode.None, string.Empty, string.Empty);

    /// <summary>
    /// The unit given to a value whose unit is unknown: the plain number.
    /// </summary>
    public static readonly Descriptor5<KindTime> Defaults = None;

    public static readonly Descriptor5<KindTime> ajbr = None;

    IDisplayable IUnitProvider.GetUnit() => None;

    IUnitDescriptor<KindTime> IUnitSystem<KindTime>.GetUnit2() => None;

    public string DisplayName => string.Empty;

    public override string ToString() => DisplayName;
}
