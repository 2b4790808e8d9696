/// <summary>
/// Base of the results a handshake step hands back.
/// </summary>
internal abstract class Outcome
{
}
