/// <summary>
/// Key-exchange material of a handshake.
/// </summary>
internal abstract class KeyBlob
{
}
