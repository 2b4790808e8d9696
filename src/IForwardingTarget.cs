internal interface IForwardingTarget
{
}
