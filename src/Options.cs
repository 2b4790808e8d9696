/// <summary>
/// Signing options of a handshake context.
/// </summary>
internal sealed class Options
{
}
