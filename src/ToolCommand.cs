/// <summary>
/// An ECU request built for the ProgramEcu command, carrying the tune file format the caller chose.
/// </summary>
internal sealed class ToolCommand : EcuRequest
{
	public Tune.TuneFileFormat FileFormat;

	public ToolCommand(Tune.TuneFileFormat fileFormat, EcuRequest.EcuCallback callback, bool option = false)
		: base(EcuRequest.EcuCommand.ProgramEcu, callback, option)
	{
		FileFormat = fileFormat;
	}
}
