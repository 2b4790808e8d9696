internal class ConfigValue
{
}
