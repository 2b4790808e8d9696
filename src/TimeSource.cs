internal readonly struct TimeSource : IUnitSystem<TimeSource>, IUnitProvider
{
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
