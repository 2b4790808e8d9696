/// <summary>
/// One entry of a user-attribute packet.
/// </summary>
internal abstract class TokenKey
{
}
