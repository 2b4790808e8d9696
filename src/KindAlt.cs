/*
 * Unit system whose base unit is Default, with code 50, and whose DisplayName is always "NA";
 * Alternate carries code 51 and OptionLevel.Level3.
 */
#nullable enable

internal readonly struct KindAlt : IUnitSystem<KindAlt>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Default;

    /// <summary>
    /// Returns the same Default descriptor as the other GetUnit member.
    /// </summary>
    IUnitDescriptor<KindAlt> IUnitSystem<KindAlt>.GetUnit2() => Default;

	public string DisplayName
	{
		get
		{
			return "NA";
		}
	}

	public override string ToString()
	{
		// Reads the display name through a readonly reference to this, so the struct is not
		// copied.
		ref readonly KindAlt kind = ref this;
		return kind.DisplayName;
	}

	public static readonly Descriptor5<KindAlt> Default = new Descriptor5<KindAlt>(50, "NA", "Indicates an unknown result");

	public static readonly Descriptor5<KindAlt> Alternate = new Descriptor5<KindAlt>(51, OptionLevel.Level3);
}
