using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	[Flags]
	public enum ResourceType : byte
	{
		None = 0,
		CAL_PAG = 0x01,
		DAQ = 0x04,
		STIM=0x08,
		PGM = 0x10
	}
}
