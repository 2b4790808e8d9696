/// <summary>
/// A key share offered in a handshake.
/// </summary>
internal sealed class KeyShare
{
}
