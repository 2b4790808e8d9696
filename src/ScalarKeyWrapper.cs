/// <summary>
/// Holds one NonNegativeInteger, parsed from a PacketReader or built from a BigInteger; Encode
/// writes only that value to the stream.
/// </summary>
internal sealed class ScalarKeyWrapper
	: EncoderBase, IDisplayLabel
{
	private readonly NonNegativeInteger value;

	public ScalarKeyWrapper(PacketReader reader)
	{
		value = new NonNegativeInteger(reader);
	}

	public ScalarKeyWrapper(Org.BouncyCastle.Math.BigInteger number)
	{
		value = new NonNegativeInteger(number);
	}

	internal override void Encode(System.IO.Stream output)
	{
		value.Encode(output);
	}
}
