/*
 * Page mode bits held in a byte: ECU | XCP gives 3, and ALL is the high bit 0x80.
 */
using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	[Flags]
	public enum CalPageMode : byte
	{
		ECU = 1,
		XCP = 2,
		ALL = 128
	}
}
