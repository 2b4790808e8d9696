using System.ComponentModel;
using System.Runtime.InteropServices;

/// <summary>
/// Pack = 1 removes padding between fields, so the marshalled size is exactly the sum of the field
/// sizes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public sealed class Packet : PackedRecordBase
{
    public byte Data;
}

/// <summary>
/// Pack = 1 places segment directly after the private data byte, with no alignment gap between
/// them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public sealed class PageResponse : PackedRecordBase
{
    private byte data;
    /// <summary>
    /// With Pack = 1, this field's size in the layout is the size of SegmentMode's underlying type.
    /// </summary>
    public bravelia.Comm.XCP.SegmentMode segment;
}

/// <summary>
/// Stored as a byte. NotSet is 0, so a default-initialised field reads as NotSet rather than as a
/// real method.
/// </summary>
public enum ChecksumMethod : byte
{
    NotSet = 0,
    Add11 = 1,
    Add12 = 2,
    Add14 = 3,
    Crc8 = 4,
    Crc16 = 5,
    Crc32 = 6,
    Crc216 = 7,
    Add22 = 8,
    Add24 = 9,
    Add44 = 10,
    /// <summary>
    /// Values run from 0 to 12 without gaps. A new member should take 13 so that stored bytes keep
    /// their meaning.
    /// </summary>
    USER_DEFINED = 11,
    CRC_16_CITT = 12,
}

/// <summary>
/// The codes are sparse. Casting an unlisted byte gives a value with no member name and no
/// Description text.
/// </summary>
internal enum XcpErrorCode : byte
{
    /// <summary>
    /// The Description strings are the only per-code text in this enum. Code that shows an error
    /// text has nothing else to read here.
    /// </summary>
    [Description("Successful")]
    Ok = 0,
    [Description("DAQ processor overload")]
    DAQProcOverload = 1,
    [Description("command processor busy")]
    CMDProcBusy = 16,
    [Description("DAQ processor busy")]
    DAQActive = 17,
    [Description("internal timeout")]
    InternalTimeout = 18,
    [Description("key request")]
    KeyRequest = 24,
    [Description("session status request")]
    SessionStateRequest = 25,
    [Description("cold start request")]
    ColdStartRequest = 32,
    [Description("cal. data init. request")]
    CALDataInitRequest = 33,
    [Description("DAQ list init. request")]
    DAQListInitRequest = 34,
    [Description("code update request")]
    CodeUpdateRequest = 35,
    [Description("unknown command")]
    UnknownCommand = 48,
    [Description("command syntax")]
    CommandSyntax = 49,
    [Description("parameter(s) out of range")]
    ParOutOfRange = 50,
    [Description("access denied")]
    AccessDenied = 51,
    [Description("overload")]
    Overload = 52,
    [Description("access locked")]
    AccessLocked = 53,
    [Description("resource/function not available")]
    ResFuncNotAvailable = 54,
    /// <summary>
    /// The codes from 253 to 255 sit at the top of the byte range, away from the 0 to 54 block
    /// above.
    /// </summary>
    [Description("Protocol failure (unexpected response length)")]
    ProtocolFailure = 253,
    [Description("Unspecified failure")]
    Generic = 254,
    [Description("Timeout")]
    Timeout = 255,
    NoError = Ok,
    None = Ok,
    CmdSynch = Ok,
}

/// <summary>
/// Members are not in numeric order, so reordering them is harmless but changing a value changes
/// the byte code.
/// </summary>
internal enum XcpCommand : byte
{
    Connect = 1,
    /// <summary>
    /// GetCCPVersion (27) follows Connect (1) here. Declaration order says nothing about the
    /// numeric order.
    /// </summary>
    GetCCPVersion = 27,
    ExchangeID = 23,
    GetSeed = 18,
    Unlock = 19,
    SetMTA = 2,
    Dnload = 3,
    Dnload6 = 35,
    Upload = 4,
    ShortUp = 15,
    SelectCALPage = 17,
    GetDAQSize = 20,
    SetDAQPtr = 21,
    WriteDAQ = 22,
    StartStop = 6,
    Disconnect = 7,
    SetSStatus = 12,
    GetSStatus = 13,
    BuildChksum = 14,
    ClearMemory = 16,
    Program = 24,
    Program6 = 34,
    Move = 25,
    Test = 5,
    GetActiveCALPage = 9,
    StartStopAll = 8,
    DiagService = 32,
    ActionService = 33,
    SetMta = SetMTA,
    SetDaqPtr = SetDAQPtr,
    GetDaqSize = GetDAQSize,
    SetSessionStatus = SetSStatus,
    Opcode = WriteDAQ,
    Resource = StartStop,
    GetVersion = GetCCPVersion,
}

/// <summary>
/// Both members sit at the top of the byte range, 255 and 254. Any other byte cast to this type has
/// no name.
/// </summary>
internal enum ResponseOrEvent : byte
{
    RES = 255,
    Event = 254,
    Response = RES,
    PositiveResponse = RES,
}

/// <summary>
/// Each value equals the element's width in bytes. For example, 3 DWORD elements take 3 × 4 = 12
/// bytes.
/// </summary>
public enum ElementSize : byte
{
    BYTE = 1,
    WORD = 2,
    DWORD = 4,
    DLONG = 8,
}

/// <summary>
/// The codes count down from 255 but are listed out of order, for example 199 before 219. Look them
/// up by value, never by position.
/// </summary>
public enum CommandCode : byte
{
    Connect = 255,
    Disconnect = 254,
    GetStatus = 253,
    Synch = 252,
    GetCommModeInfo = 251,
    GetId = 250,
    SetRequest = 249,
    GetSeed = 248,
    Unlock = 247,
    SetMTA = 246,
    Upload = 245,
    ShortUpload = 244,
    BuildChecksum = 243,
    TransportLayerCmd = 242,
    UserCmd = 241,
    Download = 240,
    DownloadNext = 239,
    DownloadMax = 238,
    ShortDownload = 237,
    ModifyBits = 236,
    SetCalPage = 235,
    GetCalPage = 234,
    GetPAGProcessorInfo = 233,
    GetSegmentInfo = 232,
    GetPageInfo = 231,
    SetSegmentMode = 230,
    GetSegmentMode = 229,
    CopyCALPage = 228,
    SetDAQPtr = 226,
    WriteDAQ = 225,
    SetDAQListMode = 224,
    StartStopDAQList = 222,
    StartStopSynch = 221,
    /// <summary>
    /// 199, 198 and 197 appear in scattered places in the list. Check for collisions by value
    /// before adding a code.
    /// </summary>
    WriteDAQMultiple = 199,
    ReadDAQ = 219,
    GetDAQClock = 220,
    GetDAQProcessorInfo = 218,
    GetDAQResolutionInfo = 217,
    GetDAQListMode = 223,
    GetDAQEventInfo = 215,
    /// <summary>
    /// The member name is spelled DtoCtrPproperties, and code that refers to it must use that exact
    /// spelling.
    /// </summary>
    DtoCtrPproperties = 197,
    ClearDaqList = 227,
    GetDAQListInfo = 216,
    FreeDAQ = 214,
    AllocDAQ = 213,
    AllocODT = 212,
    AllocODTEntry = 211,
    ProgramStart = 210,
    ProgramClear = 209,
    Program = 208,
    ProgramReset = 207,
    GetPGMProcessorInfo = 206,
    GetSectorInfo = 205,
    ProgramPrepare = 204,
    ProgramFormat = 203,
    ProgramNext = 202,
    ProgramMax = 201,
    ProgramVerify = 200,
    TimeCorrelationProperties = 198,
    SetMta = SetMTA,
    GetDaqListMode = GetDAQListMode,
}

/// <summary>
/// Backed by int, unlike the byte-backed enums above. Values 0 to 10 are contiguous.
/// </summary>
public enum A2LDataType : int
{
    UBYTE = 0,
    SBYTE = 1,
    UWORD = 2,
    SWORD = 3,
    ULONG = 4,
    SLONG = 5,
    FLOAT32_IEEE = 6,
    A_UINT64 = 7,
    SignedInt64 = 8,
    FLOAT64_IEEE = 9,
    /// <summary>
    /// BITFIELD (10) is the last value. Any type added after it should take 11 so that stored ints
    /// stay valid.
    /// </summary>
    BITFIELD = 10,
}
