/// <summary>
/// The connection passed to Callbacks.onComplete.
/// </summary>
internal sealed class Connection
{
}
