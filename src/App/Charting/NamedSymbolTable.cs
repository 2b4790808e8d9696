using System.Collections.Generic;

namespace App.Charting
{
	/// <summary>
	/// The named symbols of an ELF file's symbol table.
	/// </summary>
	internal sealed class NamedSymbolTable : Dictionary<string, ElfFile.ElfSymbolEntry>
	{
	}
}
