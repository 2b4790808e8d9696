using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	[Flags]
	public enum SegmentMode : byte
	{
		None = 0x00,
		Freeze = 0x01
    }
}
