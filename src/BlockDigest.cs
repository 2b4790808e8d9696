/// <summary>
/// Base of the GOST R 34.11-2012 digests: a block digest whose subclass names the output size.
/// The initial value is the one of that size, which the package's engine starts from.
/// </summary>
internal abstract class BlockDigest : DigestBase
{
    protected BlockDigest(byte[] initialValue)
    {
    }
}
