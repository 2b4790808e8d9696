/// <summary>
/// Base of the OpenPGP values that write themselves to a packet stream.
/// </summary>
internal abstract class EncoderBase
{
    public abstract void Encode(CompressionStream output);
}
