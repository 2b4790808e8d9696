/// <summary>
/// A private key block of an encrypted-hello configuration.
/// </summary>
internal sealed class PrivateKeyBlock
{
}
