namespace App.Charting
{
	/// <summary>
	/// The ELF identification class byte: 32- or 64-bit image.
	/// </summary>
	public enum ElfClass : byte
	{
		ELFCLASSNONE = 0,
		ELFCLASS32 = 1,
		ELFCLASS64 = 2
	}
}
