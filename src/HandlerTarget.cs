/// <summary>
/// The target a ForwardingHandler forwards to.
/// </summary>
internal sealed class HandlerTarget
{
}
