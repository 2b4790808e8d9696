/// <summary>
/// Second half of a ServicePair, the acquisition channel's configuration. DeviceConnection only
/// declares it.
/// </summary>
public sealed class ConfigurationRecord
{
}
