using System.ComponentModel;
using System.Runtime.InteropServices;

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
