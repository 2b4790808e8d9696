/// <summary>
/// Base for headers that carry a fixed 16-bit length, set by subclasses.
/// </summary>
internal abstract class PayloadHeader
{
	public readonly ushort Length;

	protected PayloadHeader(ushort length)
	{
		Length = length;
	}
}
