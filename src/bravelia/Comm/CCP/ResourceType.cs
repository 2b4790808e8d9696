/*
 * CCP resource bits held in one byte; CAL | DAQ is 0x03.
 */
using System;

namespace bravelia.Comm.CCP
{
	[Flags]
	internal enum ResourceType : byte
	{
		None	= 0,
		CAL		= 0x01,
		DAQ		= 0x02,
		PGM		= 0x40,
	}
}
