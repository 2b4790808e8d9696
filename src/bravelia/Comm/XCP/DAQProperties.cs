using System;
using System.Runtime.CompilerServices;

using bravelia.ASAP2;

namespace bravelia.Comm.XCP
{
	[Flags]
	public enum DAQProperties : byte
	{
		Dynamic = 0x01,
		PrescalerSupported = 0x02,
		ResumeSupported = 0x04,
		BitSTIMSupported = 0x08,
		TimestampSupported = 0x10,
		PIDOffSupported = 0x20,
		OverloadMSB = 0x40,
		OverloadEvent = 0x80
	}
}
