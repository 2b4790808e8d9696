internal sealed partial class SourceAdapter3 : ChunkSourceBase
{
    private ICipherEngine engine;

    private ReadingHolder holder;

    public SourceAdapter3(CompositeKeyBlob managedPacket)
    {
        this.holder = managedPacket;
        // Runs after holder is assigned, passing albs the holder's zpn() result during
        // construction.
        this.albs(this.holder.zpn());
    }
}
