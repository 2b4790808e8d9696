/// <summary>
/// The table part of a session state; it holds nothing until the session fills it.
/// </summary>
internal sealed class StateTable
{
}
