using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Threading;

using bravelia.ASAP2;

/// <summary>
/// XCP answers
/// </summary>
public enum CommandCode2 : byte
{
	/// <summary>
	/// Positive response
	/// </summary>
	RES = 0xFF,
	/// <summary>
	/// Error response
	/// </summary>
	ERR = 0xFE,
	/// <summary>
	/// Event packet
	/// </summary>
	EV = 0xFD,
	/// <summary>
	/// Service request packet
	/// </summary>
	SERV = 0xFC,
	PositiveResponse = RES,
	Response = RES,
	Error = ERR,
	Event = EV,
	PackedHeader = SERV
}
