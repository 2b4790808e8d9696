public struct ServicePair
{
    public ServicePair(PacketRecord first, ConfigurationRecord second)
    {
        this.First = first;
        this.Second = second;
    }

    public PacketRecord First;

    public ConfigurationRecord Second;
}
