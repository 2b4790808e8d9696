using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	[Flags]
	public enum ProgramProperties : byte
	{
		None = 0x00,
		AbsoluteMode = 0x01,
		FunctionalMode = 0x02,
		CompressionSupported = 0x04,
		CompressionRequired = 0x08,
		EncryptionSupported = 0x10,
		EncryptionRequired = 0x20,
		NonSeqProgramSupported = 0x40,
		NonSeqProgramRequired = 0x80
	}
}
