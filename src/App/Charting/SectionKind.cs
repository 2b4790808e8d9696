namespace App.Charting
{
	/// <summary>
	/// The section type (sh_type) of an ELF section header.
	/// </summary>
	public enum SectionKind : uint
	{
		NULL = 0,
		PROGBITS = 1,
		SYMTAB = 2,
		STRTAB = 3,
		RELA = 4,
		HASH = 5,
		DYNAMIC = 6,
		NOTE = 7,
		NOBITS = 8,
		REL = 9,
		SHLIB = 10,
		DYNSYM = 11
	}
}
