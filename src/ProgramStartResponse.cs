/*
 * Packed program-start response holding a communication mode, size limits, a separation time and
 * flags. The private reserved byte comes first, so the public fields sit after it in the layout.
 */
using bravelia.ASAP2.XCP;
using bravelia.Comm.XCP;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public sealed class ProgramStartResponse(CommModeProgram commMode, byte maxCto, byte maxDto, byte separationTime, byte flags) : PackedRecordBase(CommandCode2.Response)
{
    private byte reserved;
    public CommModeProgram CommMode = commMode;
    public byte MaxCto = maxCto;
    public byte MaxDto = maxDto;
    public byte SeparationTime = separationTime;
    public byte Flags = flags;
}
