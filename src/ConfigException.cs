internal class ConfigException
{
}
