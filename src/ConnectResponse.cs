/*
 * Packed connect response that holds resource flags, communication-mode flags, the two maximum
 * packet sizes and a combined version word. It swaps the byte order of its two 16-bit fields and
 * can render itself as a text summary. Because the field order sets the wire layout, reordering
 * fields changes the packet.
 */
using bravelia.ASAP2.XCP;
using bravelia.Comm.XCP;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public sealed class ConnectResponse(
    ResourceType resource,
    CommModeBasic commMode,
    byte maxCto,
    ushort maxDto,
    byte protocolVersion,
    byte transportVersion) : PackedRecordBase(CommandCode2.Response)
{
    public ResourceType Resource = resource;
    public CommModeBasic CommMode = commMode;
    public byte MaxCto = maxCto;
    public ushort MaxDto = maxDto;
    /// <summary>
    /// The protocol version goes in the high byte and the transport version in the low byte; for
    /// example, 1 and 2 give 0x0102.
    /// </summary>
    public ushort VersionInfo = (ushort)((protocolVersion << 8) + transportVersion);

    /// <summary>
    /// Only the two ushort fields are swapped here, and all other fields are left as they are.
    /// </summary>
    public override void ReverseByteOrder()
    {
        this.MaxDto = ByteOrder2.Swap(this.MaxDto);
        this.VersionInfo = ByteOrder2.Swap(this.VersionInfo);
    }

    /// <summary>
    /// Splits VersionInfo back into its two bytes and turns each tested CommMode and Resource bit
    /// into a looked-up label or an empty string. CommMode value 2 is tested before value 4, so
    /// when both are set the value-2 label is used.
    /// </summary>
    public override string ToString() =>
        string.Format(StringTable.Get(2071429000),
            this.VersionInfo >> 8 & (int)byte.MaxValue,
            this.VersionInfo & (int)byte.MaxValue,
            ((int)this.CommMode & 1) > 0 ? StringTable.Get(2071428880) : StringTable.Get(2071428967),
            (int)this.MaxCto,
            this.MaxDto,
            ((int)this.CommMode & 2) > 0
                ? StringTable.Get(2071411193)
                : ((int)this.CommMode & 4) > 0 ? StringTable.Get(2071428878) : StringTable.Get(2071411188),
            ((int)this.Resource & 1) > 0 ? StringTable.Get(2071428922) : string.Empty,
            ((int)this.Resource & 4) > 0 ? StringTable.Get(2071428917) : string.Empty,
            ((int)this.Resource & 16) > 0 ? StringTable.Get(2071428896) : string.Empty,
            ((int)this.Resource & 8) > 0 ? StringTable.Get(2071428319) : string.Empty,
            ((int)this.CommMode & 64) > 0 ? StringTable.Get(2071428299) : string.Empty);
}
