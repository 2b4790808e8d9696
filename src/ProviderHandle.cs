internal class ProviderHandle
{
}
