namespace App.Charting
{
	/// <summary>
	/// The ELF identification data byte: the byte order of the image.
	/// </summary>
	public enum ElfEncoding : byte
	{
		ELFDATANONE = 0,
		ELFDATA2LSB = 1,
		ELFDATA2MSB = 2
	}
}
