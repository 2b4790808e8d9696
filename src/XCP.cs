using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Threading;

using bravelia.ASAP2;

/// <summary>
/// XCP error codes
/// </summary>
public enum ResultCode : byte
{
	/// <summary>
	/// Command processor synchronization
	/// </summary>
	[Description("Command processor synchronization")] ERR_CMD_SYNCH = 0,
	/// <summary>
	/// Command was not executed, busy
	/// </summary>
	[Description("Command was not executed, busy")] ERR_CMD_BUSY = 0x10,
	/// <summary>
	/// Command rejected because DAQ is running
	/// </summary>
	[Description("Command rejected because DAQ is running")] ERR_DAQ_ACTIVE = 0x11,
	/// <summary>
	/// Command rejected because PGM is running
	/// </summary>
	[Description("Command rejected because PGM is running")] ERR_PGM_ACTIVE = 0x12,
	/// <summary>
	/// Unknown command or not implemented optional command
	/// </summary>
	[Description("Unknown command or not implemented optional command")] ERR_CMD_UNKNOWN = 0x20,
	/// <summary>
	/// Command syntax invalid
	/// </summary>
	[Description("Command syntax invalid")] ERR_CMD_SYNTAX = 0x21,
	/// <summary>
	/// Command syntax valid but command parameter(s) out of range
	/// </summary>
	[Description("Command syntax valid but command parameter(s) out of range")] ERR_OUT_OF_RANGE = 0x22,
	/// <summary>
	/// The memory location is write protected
	/// </summary>
	[Description("The memory location is write protected")] ERR_WRITE_PROTECTED = 0x23,
	/// <summary>
	/// The memory location is not accessible
	/// </summary>
	[Description("The memory location is not accessible")] ERR_ACCESS_DENIED = 0x24,
	/// <summary>
	/// Access denied, Seed &amp; Key is required
	/// </summary>
	[Description("Access denied, Seed & Key is required")] ERR_ACCESS_LOCKED = 0x25,
	/// <summary>
	/// Selected page not available
	/// </summary>
	[Description("Selected page not available")] ERR_PAGE_NOT_VALID = 0x26,
	/// <summary>
	/// Selected page mode not available
	/// </summary>
	[Description("Selected page mode not available")] ERR_MODE_NOT_VALID = 0x27,
	/// <summary>
	/// Selected segment not valid
	/// </summary>
	[Description("Selected segment not valid")] ERR_SEGMENT_NOT_VALID = 0x28,
	/// <summary>
	/// Sequence error
	/// </summary>
	[Description("Sequence error")] ERR_SEQUENCE = 0x29,
	/// <summary>
	/// DAQ configuration not valid
	/// </summary>
	[Description("DAQ configuration not valid")] ERR_DAQ_CONFIG = 0x2A,
	/// <summary>
	/// Memory overflow error
	/// </summary>
	[Description("Memory overflow error")] ERR_MEMORY_OVERFLOW = 0x30,
	/// <summary>
	/// Generic error
	/// </summary>
	[Description("Generic error")] ERR_GENERIC = 0x31,
	/// <summary>
	/// The slave internal program verify routine detects an error
	/// </summary>
	[Description("The slave internal program verify routine detects an error")] ERR_VERIFY = 0x32,
	/// <summary>
	/// Access to the requested resource is temporary not possible
	/// </summary>
	[Description("Access to the requested resource is temporary not possible")] ERR_RESOURCE_TEMPORARY_NOT_ACCESSIBLE = 0x33,
	/// <summary>
	/// Command was cancelled by user
	/// </summary>
	[Description("Command was cancelled by user")] ERR_CANCELLED = 0xFB,
	/// <summary>
	/// Invalid argument failure (e.g. a call to upload with 0 bytes length)
	/// </summary>
	[Description("Invalid argument failure (e.g. a call to upload with 0 bytes length)")] ERR_INVALID_ARGUMENT = 0xFC,
	/// <summary>
	/// Timeout (disconnected?)
	/// </summary>
	[Description("Timeout (disconnected?)")] ERR_TIMEOUT = 0xFD,
	/// <summary>
	/// Protocol failure (unexpected response length)
	/// </summary>
	[Description("Protocol failure (unexpected response length)")] ERR_PROTOCOL_FAILURE = 0xFE,
	/// <summary>
	/// Successful
	/// </summary>
	[Description("Successful")] OK = 0xFF
}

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

/// <summary>
/// Event codes
/// </summary>
public enum ServiceType : byte
{
	/// <summary>
	/// Slave starting in RESUME mode
	/// </summary>
	[Description("Slave starting in RESUME mode")] ResumeMode = 0x00,
	/// <summary>
	/// The DAQ configuration in non-volatile memory has been cleared. 
	/// </summary>
	[Description("The DAQ configuration in non-volatile memory has been cleared. ")] ClearDAQ = 0x01,
	/// <summary>
	/// The DAQ configuration has been stored into non-volatile memory.
	/// </summary>
	[Description("The DAQ configuration has been stored into non-volatile memory.")] StoreDAQ = 0x02,
	/// <summary>
	/// The calibration data has been stored into non-volatile memory.
	/// </summary>
	[Description("The calibration data has been stored into non-volatile memory.")] StoreCAL = 0x03,
	/// <summary>
	/// Slave requesting to restart time-out
	/// </summary>
	[Description("Slave requesting to restart time-out")] CmdPending = 0x05,
	/// <summary>
	/// DAQ processor overload.
	/// </summary>
	[Description("DAQ processor overload.")] DAQOverload = 0x06,
	/// <summary>
	/// Session terminated by slave device.
	/// </summary>
	[Description("Session terminated by slave device.")] SessionTerminated = 0x07,
	/// <summary>
	/// Transfer of externally triggered timestamp
	/// </summary>
	[Description("Transfer of externally triggered timestamp")] TimeSync = 0x08,
	/// <summary>
	/// Indication of a STIM timeout
	/// </summary>
	[Description("Indication of a STIM timeout")] STIMTimeout = 0x09,
	/// <summary>
	/// Slave entering SLEEP mode
	/// </summary>
	[Description("Slave entering SLEEP mode")] Sleep = 0x0A,
	/// <summary>
	/// Slave leaving SLEEP mode
	/// </summary>
	[Description("Slave leaving SLEEP mode")] WakeUp = 0x0B,
	/// <summary>
	/// Lost DAQ data
	/// </summary>
	[Description("Lost DAQ data")] DAQDataLost = 0xFD,
	/// <summary>
	/// User-defined event
	/// </summary>
	[Description("User-defined event")] User = 0xFE,
	/// <summary>
	/// Transport layer specific event
	/// </summary>
	[Description("Transport layer specific event")] Transport = 0xFF
}
