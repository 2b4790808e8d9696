using System.ComponentModel;
using System.Runtime.InteropServices;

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
