/// <summary>
/// Queue of handshake messages awaiting processing.
/// </summary>
internal sealed class MessageQueue
{
}
