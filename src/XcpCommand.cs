using System.ComponentModel;
using System.Runtime.InteropServices;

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
