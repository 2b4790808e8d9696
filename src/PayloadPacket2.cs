/*
 * Byte-packed error record that carries a single ResultCode after the Error command code from its
 * base.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
internal sealed class PayloadPacket2 : PackedRecordBase
{
	public ResultCode Payload;

	public PayloadPacket2(ResultCode payload)
		: base(CommandCode2.Error)
	{
		this.Payload = payload;
	}
}
