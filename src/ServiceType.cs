using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Threading;

using bravelia.ASAP2;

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
