/// <summary>
/// First half of a ServicePair, the acquisition channel's packet. DeviceConnection only declares it.
/// </summary>
public sealed class PacketRecord
{
}
