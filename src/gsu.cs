/// <summary>
/// Base of the digests on 64-bit words (SHA-512/t): a block digest whose subclass names its
/// algorithm.
/// </summary>
internal abstract class gsu : DigestBase
{
    protected gsu()
    {
    }

    protected gsu(gsu other) : base(other)
    {
    }
}
