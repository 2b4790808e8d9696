internal abstract class BlockDigest
{
}
