/// <summary>
/// A record-layer cipher of a secure channel.
/// </summary>
internal abstract class CipherBase
{
}
