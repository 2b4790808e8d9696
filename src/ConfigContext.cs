internal class ConfigContext
{
}
