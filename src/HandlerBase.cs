/// <summary>
/// Base of ForwardingHandler.
/// </summary>
internal abstract class HandlerBase
{
}
