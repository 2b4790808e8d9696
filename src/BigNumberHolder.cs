/// <summary>
/// Holds one NonNegativeInteger, read from a PacketReader or built from a BigInteger, and encodes
/// it by handing the output stream straight to that integer's Encode.
/// </summary>
internal sealed class BigNumberHolder : EncoderBase, IDisplayLabel
{
    private readonly NonNegativeInteger value;

    public BigNumberHolder(PacketReader reader)
    {
        value = new NonNegativeInteger(reader);
    }

    public BigNumberHolder(Org.BouncyCastle.Math.BigInteger number)
    {
        value = new NonNegativeInteger(number);
    }

    internal override void Encode(System.IO.Stream output)
    {
        value.Encode(output);
    }
}
