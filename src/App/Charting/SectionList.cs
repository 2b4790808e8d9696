using System.Collections.Generic;
using System.IO;
using System.Text;

namespace App.Charting
{
	/// <summary>
	/// The section headers of an ELF file, section n at position n-1 (the null section is left
	/// out).
	/// </summary>
	internal sealed class SectionList : List<ElfFile.ElfSection>
	{
		ElfFile.ElfSectionBase namesSection;

		/// <summary>
		/// Names every section from the section-name string table.
		/// </summary>
		public void bdam(ElfFile.ElfSectionBase names, BinaryReader reader)
		{
			namesSection = names;
			if (names == null)
			{
				return;
			}
			foreach (ElfFile.ElfSection section in this)
			{
				section.Name = ReadString(reader, names.Offset + section.bczu().NameOffset);
			}
		}

		/// <summary>
		/// The symbol table sections.
		/// </summary>
		public List<ElfFile.ElfSection> bdan()
		{
			return FindAll((ElfFile.ElfSection s) => s.bczu().Kind == SectionKind.SYMTAB);
		}

		/// <summary>
		/// The string table that holds the symbol names: the one the first symbol table links to,
		/// else the first string table that is not the section-name table.
		/// </summary>
		public ElfFile.ElfSection boax()
		{
			ElfFile.ElfSection symbols = Find((ElfFile.ElfSection s) => s.bczu().Kind == SectionKind.SYMTAB);
			if (symbols != null)
			{
				int index = (int)symbols.bczu().Link - 1;
				if (index >= 0 && index < Count && this[index].bczu().Kind == SectionKind.STRTAB)
				{
					return this[index];
				}
			}
			return Find((ElfFile.ElfSection s) => s.bczu().Kind == SectionKind.STRTAB && s.bczu() != namesSection);
		}

		static string ReadString(BinaryReader reader, ulong position)
		{
			reader.BaseStream.Position = (long)position;
			List<byte> bytes = new List<byte>();
			int b;
			while ((b = reader.BaseStream.ReadByte()) > 0)
			{
				bytes.Add((byte)b);
			}
			return Encoding.UTF8.GetString(bytes.ToArray());
		}
	}
}
