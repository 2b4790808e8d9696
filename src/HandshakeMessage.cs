/// <summary>
/// A handshake message.
/// </summary>
internal abstract class HandshakeMessage
{
}
