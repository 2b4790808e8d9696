internal class ServiceBinding
{
}
