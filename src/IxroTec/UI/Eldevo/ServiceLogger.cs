/*
 * A log of FileEntry records whose file name comes from StringTable and whose header is a
 * three-column CSV row.
 */
namespace IxroTec.UI.Eldevo;

internal sealed class ServiceLogger : EntryLog<FileEntry>
{
	private static ServiceLogger instance;

	public override string LogFileName => StringTable.Get(2071425135);

	public override string GetLogHeader() => "Time,File,Action";
}
