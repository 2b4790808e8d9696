/// <summary>
/// A bdq built with 168 and 136 that holds two Guards, sized 128 and 256.
/// </summary>
internal sealed class BlockSource : bdq
{
    private readonly Guard smallGuard = new Guard(128);
    private readonly Guard largeGuard = new Guard(256);

    public BlockSource()
        : base(168, 136)
    {
    }
}
