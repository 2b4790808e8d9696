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

	/// <summary>
	/// Alternating and Selected share 0x01, so ToString may print either name for that bit.
	/// </summary>
	[Flags]
	public enum DAQListMode : byte
	{
		None = 0x00,
		Alternating = 0x01,
		Selected = 0x01,
		Direction = 0x02,
		Timestamp = 0x10,
		PIDOff = 0x20,
		Running = 0x40,
		Resume = 0x80
	}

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

	[Flags]
	public enum DAQEventProperties : byte
	{
		DAQ = 0x04,
		STIM = 0x08,
		ConsistencyDAQ = 0x40, // In-Case of multiple DAQ list assigned to event 
		ConsistencyEvent = 0x80
	}

	[Flags]
	public enum DAQListProperties : byte
	{
		Predefined = 0x01,
		EventFixed = 0x02,
		DAQ = 0x04,
		STIM = 0x08
	}

	/// <summary>
	/// Bits 0-3 hold the optimisation type, bits 4-5 the address extension and bits 6-7 the
	/// identifier field type; e.g. (key &gt;&gt; 6) &amp; 0x03 for 0xC0 is 3.
	/// </summary>
	[Flags]
	public enum DAQKeyByte : byte
	{
		OptimisationType0 = 0x01,
		OptimisationType1 = 0x02,
		OptimisationType01 = OptimisationType0 | OptimisationType1,   // Combination Type and Type 1 Allowed
		OptimisationType2 = 0x04,
		OptimisationType02 = OptimisationType0 | OptimisationType2,   // Combination Type and Type 2 Allowed
		OptimisationType3 = 0x08,   
		AdrExtensionODT = 0x10,
		AdrExtensionDAQ = 0x20,
		AdrExtensionODTDAQ = AdrExtensionODT | AdrExtensionDAQ,
		IDFieldType0 = 0x40,
		IDFieldType1 = 0x80,
		IDFieldType11 = IDFieldType1 | IDFieldType0
	}

	[Flags]
	public enum PageProperties : byte
	{		
		ECUAccessWithoutXCP = 0x01,		// Page can be accessed by the ECU (CPU running on it's own)
		ECUAccessWithXCP = 0x02,		// Page can be accessed by the ECU if controlled by SET_CAL_PAGE
		XCPReadAccessWithoutECU = 0x04,
		XCPReadAccessWithECU = 0x08,
		XCPWriteAccessWithoutECU = 0x10,
		XCPWriteAccessWithECU = 0x20
	}		

	[Flags]
	public enum SetRequestMode : byte
	{
		StoreCALRequest = 0x01,
		StoreDAQRequestNoResume = 0x02,
		StoreDAQRequestResume = 0x04,
		ClearDAQRequest = 0x08
	}

	/// <summary>
	/// Bit 0x02 has no member here; a value carrying it still casts in but prints as a number.
	/// </summary>
	[Flags]
	public enum SessionState : byte
	{
		None = 0x00,
		StoreCALRequest = 0x01,
		StoreDAQRequest = 0x04,
		ClearDAQRequest = 0x08,
		DAQRunning = 0x40,
		Resume = 0x80
	}

	[Flags]
	public enum ResourceType : byte
	{
		None = 0,
		CAL_PAG = 0x01,
		DAQ = 0x04,
		STIM=0x08,
		PGM = 0x10
	}

	[Flags]
	public enum ProgramProperties : byte
	{
		None = 0x00,
		AbsoluteMode = 0x01,
		FunctionalMode = 0x02,
		CompressionSupported = 0x04,
		CompressionRequired = 0x08,
		EncryptionSupported = 0x10,
		EncryptionRequired = 0x20,
		NonSeqProgramSupported = 0x40,
		NonSeqProgramRequired = 0x80
	}

	[Flags]
	public enum SegmentMode : byte
	{
		None = 0x00,
		Freeze = 0x01
    }

    /// <summary>
    /// SlaveBlockMode uses bit 0x40, the same bit as CommModeBasic.SlaveBlockMode.
    /// </summary>
    [Flags]
    public enum CommModeProgram : byte
    {
		None = 0x0,
		MasterBlockMode = 0x01,
		InterleavedMode = 0x02,
		SlaveBlockMode = 0x40
    }

    [Flags]
    public enum GetIDRespType : byte
    {
        TRANSFER_MODE = 0x01,
        COMPRESSED_ENCRYPTED = 0x02
    }

    [Flags]
    public enum CommModeOptional : byte
    {
		None = 0x0,
        MasterBlockMode = 0x01,
        InterleavedMode = 0x02
    }
}
