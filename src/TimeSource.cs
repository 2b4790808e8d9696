internal readonly struct TimeSource : IUnitSystem<TimeSource>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Default;

    IUnitDescriptor<TimeSource> IUnitSystem<TimeSource>.GetUnit2() => Default;

	public static readonly Descriptor5<TimeSource> Default = new Descriptor5<TimeSource>((ShortCode)210, TextTables.Get(541591965), TextTables.Get(1702312963));

	public string DisplayName => TextTables.Get(1545663277);

	/// <summary>
	/// Returns the same text as DisplayName.
	/// </summary>
	public override string ToString()
	{
		return DisplayName;
	}
}
