internal sealed partial class SessionHandle3 : IByteStream, ICipher2
{
	private readonly PackedBitSet bits;

	public SessionHandle3(int width, int height)
	{
		bits = new PackedBitSet(width, height);
		ajvs(null);
	}

	/// <summary>
	/// Copy constructor builds a separate PackedBitSet from the other instance's bits.
	/// </summary>
	public SessionHandle3(SessionHandle3 other)
	{
		bits = new PackedBitSet(other.bits);
	}
}
