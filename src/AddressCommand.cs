/*
 * Packed request record whose one private trigger byte packs two values into its low bits,
 * followed by a 32-bit address that is swapped when byte order is reversed.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class AddressCommand(uint address) : ServiceRequest(ServiceType.TimeSync)
{
    private byte triggerInfo;
    public PayloadType Payload;
    public uint Address = address;

    /// <summary>
    /// Takes the low three bits of triggerInfo; for example, 0x1D gives 5.
    /// </summary>
    public AccessMode GetPageAccess() => (AccessMode)(this.triggerInfo & 0x07);

    /// <summary>
    /// Takes bits 3 and 4 of triggerInfo; for example, 0x1D shifted right by 3 is 0b11, which gives
    /// 3.
    /// </summary>
    public SegmentModeType GetSegmentMode() => (SegmentModeType)((this.triggerInfo >> 3) & 0x03);

    public override void ReverseByteOrder() => this.Address = ByteOrder2.Swap(this.Address);
}
