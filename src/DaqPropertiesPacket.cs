/*
 * Byte-packed positive-response record that holds DAQ properties, an event channel, a prescaler, a
 * priority and a key byte, and converts the byte order of its two 16-bit fields.
 */
using System.Runtime.InteropServices;
using bravelia.Comm.XCP;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public sealed class DaqPropertiesPacket : PackedRecordBase
{
	public DAQProperties Properties;

	public ushort EventChannel;

	public ushort Prescaler;

	public byte Priority;

	public DAQKeyByte KeyByte;

	public DaqPropertiesPacket(DAQProperties properties, ushort eventChannel, ushort prescaler, byte priority, DAQKeyByte keyByte)
		: base(CommandCode2.PositiveResponse)
	{
		this.Properties = properties;
		this.EventChannel = eventChannel;
		this.Prescaler = prescaler;
		this.Priority = priority;
		this.KeyByte = keyByte;
	}

	/// <summary>
	/// Only EventChannel and Prescaler are passed through ByteOrder2.Swap; Properties, Priority and
	/// KeyByte keep their stored bytes.
	/// </summary>
	public override void ConvertByteOrder()
	{
		EventChannel = ByteOrder2.Swap(EventChannel);
		Prescaler = ByteOrder2.Swap(Prescaler);
	}
}
