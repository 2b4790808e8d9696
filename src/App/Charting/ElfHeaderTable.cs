namespace App.Charting
{
	/// <summary>
	/// The object file type (e_type), the first header field after the identification.
	/// </summary>
	public enum ElfHeaderTable : ushort
	{
		None = 0,
		Relocatable = 1,
		Executable = 2,
		Shared = 3,
		Core = 4
	}
}
