/*
 * Packed Opcode command record with channel, priority and a 32-bit value; ConvertByteOrder
 * reorders only Value, because channel and priority are single bytes.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal sealed class OpcodePacket : CommandBase
{
    public byte Channel;
    public byte Priority;
    public uint Value;

    internal OpcodePacket(byte channel, byte priority, uint value)
        : base(XcpCommand.Opcode)
    {
        Channel = channel;
        Priority = priority;
        Value = value;
    }

    public override void ConvertByteOrder()
    {
        Value = ByteOrder2.Swap(Value);
    }
}
