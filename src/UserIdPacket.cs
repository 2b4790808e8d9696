/// <summary>
/// Marks a packet that carries a user identity.
/// </summary>
internal interface UserIdPacket
{
}
