/// <summary>
/// Base of the message handlers that a connection keeps while it waits for the control unit.
/// </summary>
internal abstract class PendingEntry
{
}
