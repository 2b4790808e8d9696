namespace App.Charting
{
	/// <summary>
	/// The identification byte after the data encoding (EI_VERSION). Only its width matters to
	/// the header layout.
	/// </summary>
	public enum ElfMachine : byte
	{
		None = 0,
		Current = 1
	}
}
