/*
 * Packed positive-response record describing communication-mode options, block size, interleave
 * depth and maximum CTO and DTO sizes; ToString picks a format string by mode.
 */
using System.Runtime.InteropServices;
using bravelia.Comm.XCP;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public sealed class CommModePacket : PackedRecordBase
{
    /// <summary>
    /// Unassigned padding here and below keeps Mode and BlockSize at fixed offsets under one-byte
    /// packing.
    /// </summary>
    private byte reserved;
    public CommModeOptional Mode;
    private byte reserved2;
    public byte BlockSize;
    public byte InterleaveDepth;
    public byte MaxCto;
    public byte MaxDto;

    public CommModePacket(CommModeOptional mode, byte blockSize, byte interleaveDepth, byte maxCto, byte maxDto)
        : base(CommandCode2.PositiveResponse)
    {
        Mode = mode;
        BlockSize = blockSize;
        InterleaveDepth = interleaveDepth;
        MaxCto = maxCto;
        MaxDto = maxDto;
    }

    public override string ToString()
    {
        // Cases match exact flag values, so both flags together hit only the first case, and no
        // flag or any other combination returns an empty string.
        switch (Mode)
        {
            case CommModeOptional.MasterBlockMode | CommModeOptional.InterleavedMode:
                return string.Format(StringTable.Get(2071428328), BlockSize, InterleaveDepth, MaxCto);
            case CommModeOptional.MasterBlockMode:
                return string.Format(StringTable.Get(2071428261), BlockSize, InterleaveDepth, MaxCto);
            case CommModeOptional.InterleavedMode:
                return string.Format(StringTable.Get(2071428209), BlockSize, InterleaveDepth, MaxCto);
        }
        return string.Empty;
    }
}
