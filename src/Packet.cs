/*
 * Record holding one byte, laid out sequentially with byte packing.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public sealed class Packet : PackedRecordBase
{
    public byte Data;
}
