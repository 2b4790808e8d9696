/// <summary>
/// Base of the protocol handlers.
/// </summary>
internal abstract class ProtocolHandlerBase
{
}
