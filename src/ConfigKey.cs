internal class ConfigKey
{
}
