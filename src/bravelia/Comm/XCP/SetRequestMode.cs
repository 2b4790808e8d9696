using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	[Flags]
	public enum SetRequestMode : byte
	{
		StoreCALRequest = 0x01,
		StoreDAQRequestNoResume = 0x02,
		StoreDAQRequestResume = 0x04,
		ClearDAQRequest = 0x08
	}
}
