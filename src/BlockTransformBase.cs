internal abstract class BlockTransformBase
{
}
