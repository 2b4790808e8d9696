/// <summary>
/// Base of ChannelBlock.
/// </summary>
internal abstract class BlockBase
{
}
