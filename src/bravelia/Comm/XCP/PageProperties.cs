using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	[Flags]
	public enum PageProperties : byte
	{		
		ECUAccessWithoutXCP = 0x01,		// Page can be accessed by the ECU (CPU running on it's own)
		ECUAccessWithXCP = 0x02,		// Page can be accessed by the ECU if controlled by SET_CAL_PAGE
		XCPReadAccessWithoutECU = 0x04,
		XCPReadAccessWithECU = 0x08,
		XCPWriteAccessWithoutECU = 0x10,
		XCPWriteAccessWithECU = 0x20
	}
}
