/// <summary>
/// A certificate chain handed over in a handshake.
/// </summary>
internal abstract class Certificate
{
}
