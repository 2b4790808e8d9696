internal sealed partial class TypedSetting
{
	private BoolValue2 dataSource;

	private ulong endUnixTimestamp;

	private ulong startUnixTimestamp;

	private ConfigurationRegistry.SettingType time;

	/// <summary>
	/// By default the start is 4294967295 and the end is 0, so start is after end until real
	/// timestamps are set.
	/// </summary>
	public TypedSetting(BoolValue2 dataSource, ConfigurationRegistry.SettingType time, ulong startUnixTimestamp = 4294967295uL, ulong endUnixTimestamp = 0uL)
	{
		SetDataSource(dataSource);
		// Type is assigned between the setters, which keeps the order data source, type, start,
		// end.
		Type = time;
		SetStartTimestamp(startUnixTimestamp);
		SetEndTimestamp(endUnixTimestamp);
	}

	public ConfigurationRegistry.SettingType Type
	{
		get
		{
			return time;
		}
		internal set
		{
			time = value;
		}
	}
}
