/// <summary>
/// Supplies the log file name from the string table and a three-column CSV header.
/// </summary>
internal sealed class ApplicationLogger : EntryLog<LogEntry>
{
	private static ApplicationLogger instance;

	private static grp sharedState = new grp();

	public override string LogFileName => StringTable.vqk(2071425835);

	public override string GetLogHeader() => "Time,Level,Message";
}
