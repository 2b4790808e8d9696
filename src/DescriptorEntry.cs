/// <summary>
/// One entry of a descriptor: the codec it holds.
/// </summary>
internal sealed class DescriptorEntry
{
    private readonly IPayloadCodec codec;

    internal DescriptorEntry(IPayloadCodec codec)
    {
        this.codec = codec;
    }

    internal IPayloadCodec GetCodec()
    {
        return codec;
    }
}
