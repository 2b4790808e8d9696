internal class ServiceSource2
{
}
