/*
 * Packed set-calibration-page command whose mode, segment and page follow the inherited command
 * code in declaration order.
 */
using System.Runtime.InteropServices;
using bravelia.Comm.XCP;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class CalPageCommand(CalPageMode mode, byte segment, byte page) : CodePacketBase(CommandCode.SetCalPage)
{
    public CalPageMode Mode = mode;
    public byte Segment = segment;
    public byte Page = page;
}
