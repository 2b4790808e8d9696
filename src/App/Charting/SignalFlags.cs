using System;

namespace App.Charting
{
	[Flags]
	internal enum SignalFlags
	{
		None = 0,
		LittleEndian = 1,
		Signed = 2,
		Multiplexer = 4,
		MultiplexedMember = 8
	}
}
