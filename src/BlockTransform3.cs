internal abstract class BlockTransform3
{
}
