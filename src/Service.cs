/// <summary>
/// The hash service of a handshake context.
/// </summary>
internal sealed class Service
{
}
