/// <summary>
/// Builds a descriptor over a ckp source. The base gets source.blck(), then a new bsr buffer is
/// filled from the source's vel() data.
/// </summary>
internal sealed class BlockReader : DescriptorBase
{
    private ckp source;

    internal BlockReader(ckp source, IStreamFactory factory)
        : base(source.blck(), factory)
    {
        this.source = source;
        this.Buffer = new bsr();
        vx info = source.vel();
        this.Buffer.sei(info.lis().__n00247458d784b4a659ebaf18());
    }
}
