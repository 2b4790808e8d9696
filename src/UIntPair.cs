/// <summary>
/// A mutable pair of unsigned 32-bit values, low and high, stored as given.
/// </summary>
public sealed class UIntPair
{
	public uint low;

	public uint high;

	public UIntPair(uint low, uint high)
	{
		this.low = low;
		this.high = high;
	}
}
