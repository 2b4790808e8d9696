using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	/// <summary>
	/// Bit 0x02 has no member here; a value carrying it still casts in but prints as a number.
	/// </summary>
	[Flags]
	public enum SessionState : byte
	{
		None = 0x00,
		StoreCALRequest = 0x01,
		StoreDAQRequest = 0x04,
		ClearDAQRequest = 0x08,
		DAQRunning = 0x40,
		Resume = 0x80
	}
}
