internal abstract class ForwardingStream2
{
}
