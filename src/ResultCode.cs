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
