/*
 * Response packet with no error that holds a session state and a code byte. ToString formats the
 * runtime type name together with the state name.
 */
using bravelia.Comm.CCP;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class SessionStatus(byte ctr, SessionState state)
    : ExtendedHeader(ResponseOrEvent.Response, XcpErrorCode.NoError, ctr)
{
    public SessionState State = state;
    public byte Code;

    public override string ToString() =>
        string.Format(StringTable.Get(2071425293), this.GetType().Name, this.State.ToString());
}
