/// <summary>
/// The buffer part of a session state; it holds nothing until the session fills it.
/// </summary>
internal sealed class StateBuffer
{
}
