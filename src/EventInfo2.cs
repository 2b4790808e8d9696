using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Threading;

using bravelia.ASAP2;

/// <summary>
/// Time unit
/// </summary>
public enum EventInfo2 : byte
{
	/// <summary>
	/// 1 nanosecond (1E-9 s)
	/// </summary>
	OneNanosecond = 0x00,
	/// <summary>
	/// 10 nanoseconds (1E-8 s)
	/// </summary>
	TenNanoseconds = 0x01,
	/// <summary>
	/// 100 nanoseconds (1E-7 s)
	/// </summary>
	HundredNanoseconds = 0x02,
	/// <summary>
	/// 1 microsecond (1E-6 s)
	/// </summary>
	OneMicrosecond = 0x03,
	/// <summary>
	/// 10 microseconds (1E-5 s)
	/// </summary>
	TenMicroseconds = 0x04,
	/// <summary>
	/// 100 microseconds (1E-4 s)
	/// </summary>
	HundredMicroseconds = 0x05,
	/// <summary>
	/// 1 millisecond (1E-3 s)
	/// </summary>
	OneMillisecond = 0x06,
	/// <summary>
	/// 10 millisecond (1E-2 s)
	/// </summary>
	TenMilliseconds = 0x07,
	/// <summary>
	/// 100 millisecond (1E-1 s)
	/// </summary>
	HundredMilliseconds = 0x08,
	/// <summary>
	/// 1 second (1E0 s) = 1 s
	/// </summary>
	OneSecond = 0x09,
	/// <summary>
	/// 1 picosecond (1E-12 s)
	/// </summary>
	OnePicosecond = 0x0A,
	/// <summary>
	/// 10 picoseconds (1E-11 s)
	/// </summary>
	TenPicoseconds = 0x0B,
	/// <summary>
	/// 100 picoseconds (1E-10 s)
	/// </summary>
	HundredPicoseconds = 0x0C
}
