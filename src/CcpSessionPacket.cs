/*
 * Byte-packed command that sends one CCP SessionState value under the XCP SetSessionStatus command
 * code.
 */
using System.Runtime.InteropServices;
using bravelia.Comm.CCP;

[StructLayout(LayoutKind.Sequential, Pack=1)]
internal sealed class CcpSessionPacket : CommandBase
{
	public SessionState Session;

	internal CcpSessionPacket(SessionState session)
		: base(XcpCommand.SetSessionStatus)
	{
		this.Session = session;
	}
}
