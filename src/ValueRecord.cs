/// <summary>
/// Plain holder for a 64-bit value, a 32-bit width and a byte array, all of them mutable.
/// </summary>
internal sealed class ValueRecord
{
	internal ulong Value;
	internal uint Width;
	internal byte[] Data;

	internal ValueRecord(ulong value, uint width, byte[] data)
	{
		Value = value;
		Width = width;
		Data = data;
	}
}
