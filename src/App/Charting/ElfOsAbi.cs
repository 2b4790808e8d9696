namespace App.Charting
{
	/// <summary>
	/// The operating system ABI byte of the ELF identification.
	/// </summary>
	public enum ElfOsAbi : byte
	{
		SystemV = 0,
		HpUx = 1,
		NetBsd = 2,
		Linux = 3,
		Standalone = 255
	}
}
