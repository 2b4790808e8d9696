internal interface IChannel
{
}
