using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	[Flags]
	public enum DAQEventProperties : byte
	{
		DAQ = 0x04,
		STIM = 0x08,
		ConsistencyDAQ = 0x40, // In-Case of multiple DAQ list assigned to event 
		ConsistencyEvent = 0x80
	}
}
