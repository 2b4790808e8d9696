using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	/// <summary>
	/// Size0..Size2 form a field read as mode &amp; 0x07, and Uint0..Uint3 a field read as (mode
	/// &gt;&gt; 4) &amp; 0x0F; e.g. 0x64 gives size 4 and unit 6.
	/// </summary>
	[Flags]
	public enum DAQTimestampMode : byte
	{
		Size0 = 0x01,
		Size1 = 0x02,
		Size2 = 0x04,
		TimestampFixed = 0x08,
		Uint0 = 0x10,
		Uint1 = 0x20,
		Uint2 = 0x40,
		Uint3 = 0x80
	}
}
