using System;

namespace bravelia.Comm.CCP
{
	[Flags]
	internal enum SessionState : byte
	{
		None	= 0,
		CAL		= 1,
		DAQ		= 2,
		RESUME	= 4,
		STORE	= 64,
		RUN		= 128
	}
}
