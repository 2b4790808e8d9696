using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	/// <summary>
	/// Bits 0-3 hold the optimisation type, bits 4-5 the address extension and bits 6-7 the
	/// identifier field type; e.g. (key &gt;&gt; 6) &amp; 0x03 for 0xC0 is 3.
	/// </summary>
	[Flags]
	public enum DAQKeyByte : byte
	{
		OptimisationType0 = 0x01,
		OptimisationType1 = 0x02,
		OptimisationType01 = OptimisationType0 | OptimisationType1,   // Combination Type and Type 1 Allowed
		OptimisationType2 = 0x04,
		OptimisationType02 = OptimisationType0 | OptimisationType2,   // Combination Type and Type 2 Allowed
		OptimisationType3 = 0x08,   
		AdrExtensionODT = 0x10,
		AdrExtensionDAQ = 0x20,
		AdrExtensionODTDAQ = AdrExtensionODT | AdrExtensionDAQ,
		IDFieldType0 = 0x40,
		IDFieldType1 = 0x80,
		IDFieldType11 = IDFieldType1 | IDFieldType0
	}
}
