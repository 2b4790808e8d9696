/// <summary>
/// State of a signer used during a session.
/// </summary>
internal abstract class SignerState
{
}
