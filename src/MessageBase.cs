internal abstract class MessageBase
{
}
