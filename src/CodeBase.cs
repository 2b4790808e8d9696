/// <summary>
/// Base of the message codes exchanged in a session.
/// </summary>
internal class CodeBase
{
}
