internal abstract class BlockModeBase
{
}
