internal sealed partial class TypedSetting
{
	private BoolValue2 dataSource;

	private ulong endUnixTimestamp;

	private ulong startUnixTimestamp;

	private App.Charting.AddressAdjustResult time;

	/// <summary>
	/// The defaults give a start of 4294967295 (uint.MaxValue) and an end of 0, so an unset pair
	/// has its start after its end.
	/// </summary>
	public TypedSetting(BoolValue2 dataSource, App.Charting.AddressAdjustResult time, ulong startUnixTimestamp = 4294967295uL, ulong endUnixTimestamp = 0uL)
	{
		SetDataSource(dataSource);
		Type = time;
		SetStartTimestamp(startUnixTimestamp);
		SetEndTimestamp(endUnixTimestamp);
	}

	/// <summary>
	/// Type reads and writes the time field, and only code in this assembly can change it.
	/// </summary>
	public App.Charting.AddressAdjustResult Type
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

	internal BoolValue2 vnd()
	{
		return dataSource;
	}

	void SetDataSource(BoolValue2 value)
	{
		dataSource = value;
	}

	/// <summary>
	/// The address found for the node.
	/// </summary>
	internal ulong bldf()
	{
		return startUnixTimestamp;
	}

	void SetStartTimestamp(ulong value)
	{
		startUnixTimestamp = value;
	}

	internal ulong GetEndTimestamp()
	{
		return endUnixTimestamp;
	}

	void SetEndTimestamp(ulong value)
	{
		endUnixTimestamp = value;
	}
}
