/// <summary>
/// The record an EventSubscriber holds.
/// </summary>
internal sealed class ProtocolRecord
{
}
