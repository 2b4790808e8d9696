internal class ChannelContext
{
}
