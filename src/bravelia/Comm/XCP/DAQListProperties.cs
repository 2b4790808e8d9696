using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	[Flags]
	public enum DAQListProperties : byte
	{
		Predefined = 0x01,
		EventFixed = 0x02,
		DAQ = 0x04,
		STIM = 0x08
	}
}
