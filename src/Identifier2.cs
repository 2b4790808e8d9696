/// <summary>
/// Identifies a protocol variant offered in a handshake.
/// </summary>
internal sealed class Identifier2
{
}
