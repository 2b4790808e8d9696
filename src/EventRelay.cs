/// <summary>
/// Relays events of a connection. DeviceConnection only declares it.
/// </summary>
internal sealed class EventRelay
{
}
