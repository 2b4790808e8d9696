internal class RegistryException
{
}
