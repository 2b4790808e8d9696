/// <summary>
/// Describes a length unit system: both interface GetUnit methods return Default, its base unit,
/// and further descriptors cover its cubic, inverse and inverse-cubic powers. Inch, Foot, Mile and
/// NauticalMile carry a numeric factor as the fourth constructor argument: 0.0254, about 0.3048,
/// about 1609.344 and 1852. The factors agree with each other, since 12 × 0.0254 = 0.3048 for the
/// foot and 5280 × 0.3048 = 1609.344 for the mile. Display names come from TextTables lookups, and
/// ToString returns the fixed DisplayName.
/// </summary>
internal readonly struct KindLong : IUnitSystem<KindLong>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Default;

    IUnitDescriptor<KindLong> IUnitSystem<KindLong>.GetUnit2() => Default;

	public static readonly Descriptor5<KindLong> Default = new Descriptor5<KindLong>(ShortCode.Length, TextTables.GetText(976270626), TextTables.GetText(474438726));

	public static readonly Descriptor5<KindLong> Cubed = new Descriptor5<KindLong>(ShortCode.CubicLength, OptionLevel.Power3);

	public static readonly Descriptor5<KindLong> Inverse = new Descriptor5<KindLong>(ShortCode.InverseLength, OptionLevel.PowerMinus1);

	public static readonly Descriptor5<KindLong> InverseCubed = new Descriptor5<KindLong>(ShortCode.InverseCubicLength, OptionLevel.PowerMinus3);

	public static readonly Descriptor5<KindLong> Inch = new Descriptor5<KindLong>(ShortCode.Inch, TextTables.GetText(330832964), TextTables.GetText(128451187), 0.0254, 0);

	public static readonly Descriptor5<KindLong> Foot = new Descriptor5<KindLong>(ShortCode.Foot, TextTables.GetText(1450118213), TextTables.GetText(509689506), 0.30479999999999996, 0);

	public static readonly Descriptor5<KindLong> Mile = new Descriptor5<KindLong>(ShortCode.Mile, TextTables.GetText(893864254), TextTables.GetText(2016513847), 1609.3439999999998, 0);

	public static readonly Descriptor5<KindLong> NauticalMile = new Descriptor5<KindLong>(ShortCode.NauticalMile, TextTables.GetText(1074451513), TextTables.GetText(2126284185), 1852d, 0);

	public string DisplayName => "Release";

	public override string ToString()
	{
		return DisplayName;
	}
}
