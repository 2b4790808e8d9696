using System.ComponentModel;
using System.Runtime.InteropServices;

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
