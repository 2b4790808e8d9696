using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	/// <summary>
	/// Alternating and Selected share 0x01, so ToString may print either name for that bit.
	/// </summary>
	[Flags]
	public enum DAQListMode : byte
	{
		None = 0x00,
		Alternating = 0x01,
		Selected = 0x01,
		Direction = 0x02,
		Timestamp = 0x10,
		PIDOff = 0x20,
		Running = 0x40,
		Resume = 0x80
	}
}
