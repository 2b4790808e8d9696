/// <summary>
/// Wraps one NonNegativeInteger, read from a PacketReader or built from a BigInteger, and encodes
/// itself by delegating Encode to that value.
/// </summary>
internal sealed class ScalarKeyHolder
	: EncoderBase, IDisplayLabel
{
	private readonly NonNegativeInteger value;

	public ScalarKeyHolder(PacketReader reader)
	{
		value = new NonNegativeInteger(reader);
	}

	public ScalarKeyHolder(Org.BouncyCastle.Math.BigInteger number)
	{
		value = new NonNegativeInteger(number);
	}

	internal override void Encode(System.IO.Stream output)
	{
		value.Encode(output);
	}
}
