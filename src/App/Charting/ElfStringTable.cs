namespace App.Charting
{
	/// <summary>
	/// The machine field (e_machine) that follows the object file type; the values are ELF
	/// machine numbers.
	/// </summary>
	public enum ElfStringTable : ushort
	{
		None = 0,
		PowerPC = 20,
		PowerPC64 = 21,
		Arm = 40,
		TriCore = 44,
		X86_64 = 62,
		AArch64 = 183
	}
}
