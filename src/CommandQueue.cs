/// <summary>
/// Queue of commands of a connection. DeviceConnection only declares it.
/// </summary>
internal sealed class CommandQueue
{
}
